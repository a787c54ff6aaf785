/*
 * Gates startup on two version checks. Three seconds after start it polls both URLs once a second
 * and shows a waiting, offline or wrong-version panel. It loads levelloadscene when the main check
 * matches version; otherwise it opens an update page and quits. The coroutines only write flags,
 * and Update reads them each frame to drive the panels and the scene change.
 */
using UnityEngine;
using System.Collections;

public class verifibootstrap : MonoBehaviour {
	public GameObject connxionInternet;
	public GameObject nonconnexion;
	public GameObject pasBonneversion;
    public GameObject chargement;
    private float clock = 0.0F;
    public string levelloadscene;
	int you = 0;
	bool bonneversion = false;
	bool verifier2 = false;
	bool bonneversion2 = false;
	bool verifier1000=false;
	bool connexion = false;
	bool testeconnexion = false;
	bool premiere = false;
	bool protect = false;
	public string url = "http://www.updates.example/FPShoot/version.txt";
	public string FutureVersionUrl = "http://www.updates.example/FPShoot/version.txt";
	public string version = "v5-1";
	
	
	
	IEnumerator CheckConnection()
	{
		while (true)
        {
			// The query carries a PlayerPrefs counter that is raised after each request, so each
			// request URL differs from the last.
			WWW www1 = new WWW(url+"?question="+PlayerPrefs.GetInt("compteincrement"));
			yield return www1;
			// An empty body counts as offline. Either way, testeconnexion records that an answer
			// came back.
			if (www1.text==string.Empty)
			{
				connexion=false;
				testeconnexion=true;
			}else{
				connexion=true;
				testeconnexion=true;
			}
			if (www1.text==version)
			{
				bonneversion=true;
				verifier2=true;
			}else{
				// On a mismatch the verdict waits for the second check and then copies its result,
				// so a match on either URL is enough.
				if (verifier1000)
				{
					if (bonneversion2==false)
					{
						bonneversion=false;
						verifier2=true;
					}else{
						bonneversion=true;
						verifier2=true;
					}
				}
			}
			www1.Dispose();
			yield return new WaitForSeconds(1F);
			PlayerPrefs.SetInt("compteincrement", PlayerPrefs.GetInt("compteincrement")+1);
		}
	}
	IEnumerator CheckConnectionFut()
	{
		while (true)
        {
			WWW www2 = new WWW(FutureVersionUrl+"?question="+PlayerPrefs.GetInt("compteincrement"));
			yield return www2;
			if (www2.text==version)
			{
				bonneversion2=true;
				verifier1000=true;
			}else{
				bonneversion2=false;
				verifier1000=true;
			}
			www2.Dispose();
			yield return new WaitForSeconds(1F);
			PlayerPrefs.SetInt("compteincrement", PlayerPrefs.GetInt("compteincrement")+1);
		}
	}
	void Update () 
	{
        clock += Time.deltaTime;
        // The guard starts each coroutine exactly once, since both loop forever.
        if (clock > 3)
        {
			if (premiere==false)
			{
				StartCoroutine(CheckConnection());
				StartCoroutine(CheckConnectionFut());
				premiere=true;
			}
        }
		if (connexion==true)
		{
            connxionInternet.SetActive(false);
            nonconnexion.SetActive(false);
			if (bonneversion==true)
			{
                chargement.SetActive(true);
				Application.LoadLevel(levelloadscene);
                pasBonneversion.SetActive(false);
			}else{
				if (verifier2==false)
				{
					pasBonneversion.SetActive(false);
				    chargement.SetActive(false);
				}else
                {
                    pasBonneversion.SetActive(true);
                    chargement.SetActive(false);
                    // protect keeps the update page from opening again on later frames.
                    if (protect == false)
                    {
                        Application.OpenURL("http://updates.example/FPShoot/update.html");
                        Application.Quit();
                        protect = true;
                    }
                }
			}
		}else{
			// Before the first answer arrives, the connecting panel stays up instead of the
			// offline one.
			if (testeconnexion==true)
			{
                connxionInternet.SetActive(false);
				nonconnexion.SetActive(true);
                pasBonneversion.SetActive(false);
                chargement.SetActive(false);
			}else{
                connxionInternet.SetActive(true);
                nonconnexion.SetActive(false);
                pasBonneversion.SetActive(false);
                chargement.SetActive(false);
            }
		}
	}

	/// <summary>
	/// Clears the check flags before the first frame, so Update sees no verdict until the
	/// coroutines answer.
	/// </summary>
	void Awake()
	{
		bonneversion2 = false;
		verifier1000 = false;
		protect = false;
		premiere = false;
		verifier2 = false;
		bonneversion = false;
		testeconnexion = false;
	}
}
