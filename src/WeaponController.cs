/*
 * Drives a player's weapon each frame: a five-slot inventory of weapon types, hitscan rays or
 * networked projectiles, magazine shots counted against a reserve, timed reloads, aim cameras, a
 * map toggle and raycast looting. Update runs in a fixed order: magazine text, the hit timer for
 * val, model visibility, keys and the actual shot, then trigger edge detection, aiming, and last
 * the fire-rate and reload timer that decides tirer for the next frame. Only the owned PhotonView
 * copy reads input; other copies just show the model for pistoletType, which is set from outside,
 * for example by serialP.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Characters.FirstPerson;

public class WeaponController : MonoBehaviour {
	
	public FirstPersonController FpsController;
	/// <summary>
	/// Reserve ammo. Each non-grenade shot subtracts 1 and pickups add to it. A reload starts only
	/// when balles is at least the magazine size, and firing needs it above 0.
	/// </summary>
	public int balles = 10;
	public AmmoDisplay valeuraffiche;
	public GameObject mussleFlash;
	/// <summary>
	/// viewID of the player last hit, or 0. It is cleared 0.4 s after a hit and then held at 0 for
	/// another 0.4 s. serialP reads it.
	/// </summary>
	public int val = 0;
	/// <summary>
	/// 0 means unarmed. Values 1 to 6 pick the matching pistoletN and index the armes arrays at
	/// pistoletType-1.
	/// </summary>
	public int pistoletType = 1;
	/// <summary>
	/// Magazine text in the form remaining/size, for example 12/30; it is rebuilt every frame.
	/// </summary>
	public string latetatoto = "";
	/// <summary>
	/// True on frames that fire. The timer at the end of Update sets it, and the shot block near
	/// the top of the next Update consumes it.
	/// </summary>
	public bool tirer = true;
	public bool jeuVraiPasLesQuatre = true;
	/// <summary>
	/// Seconds since the last shot. A new press sets it past any interval, so the first shot is
	/// immediate.
	/// </summary>
	float clock=0;
	float tempTir = 0;
	public GameObject pistolet1;
	public GameObject pistolet2;
	public GameObject pistolet3;
	public GameObject pistolet4;
	public GameObject pistolet5;
	public GameObject pistolet6;
	float clock2 = 0;
	/// <summary>
	/// 1-based selected slot, from 1 to 5, used as inventaire[inventaireselection-1].
	/// </summary>
	public int inventaireselection = 1;
	GameObject voiture;
	public GameObject MapRoot;
	public int[] inventaire;
	/// <summary>
	/// Per-type tables indexed by pistoletType-1, holding reload seconds, magazine size and seconds
	/// between shots. Each table needs an entry for every type that can reach the inventory, and
	/// loot can yield types 1 to 6.
	/// </summary>
	public int[] armesTempDeRecharge;
	public int[] armesNombreDeBalle;
	public float[] armesIntervaleTemps;
	/// <summary>
	/// Last trigger axis value while it is at least 0.2, else 0, so each pull and release is seen
	/// once.
	/// </summary>
	float tirbonPrecedent=0;
	/// <summary>
	/// Shots taken from the current magazine. A value of size+1 marks an empty magazine that needs
	/// a reload.
	/// </summary>
	int ballesTirees=0;
	/// <summary>
	/// Reload seconds elapsed. A value of 0 means the reload sound has not played yet.
	/// </summary>
	float clockRecharge=0;
	public bool networkViewBool;
	public Camera AimCamera1;
	public Camera AimCamera2;
	public GameObject poiteur1;
	public GameObject tableau;
	public detect detecteur;
	bool txtmapaffiche=false;
	public int grenade = 0;
	/// <summary>
	/// While set, val is forced to 0 for 0.4 s, which discards any hit in that window.
	/// </summary>
	bool pauseApresTouche = false;
	float clock3 = 0;
	/// <summary>
	/// val from the previous frame, so killstot rises only when val changes to a new nonzero id.
	/// </summary>
	int valPeridode=0;
    /// <summary>
    /// True while FpsController is not surPlace; serialP sends it as scale z.
    /// </summary>
    public bool deplacementObj = false;
    int tirage;
	// Use this for initialization
	void Start () {
		inventaireselection=1;
		txtmapaffiche=false;
		val=0;
		PhotonView recupereUser = GetComponent<PhotonView>();
        networkViewBool = recupereUser.isMine;
		if (recupereUser.isMine)
        {
			// All five slots start at 0, meaning empty, so the player begins unarmed with slot 1
			// selected.
			inventaire = new int[5];
			pistoletType=0;
			inventaire[0]=pistoletType;
			inventaire[1]=0;
			inventaire[2]=0;
			inventaire[3]=0;
			inventaire[4]=0;
		}else{
			inventaire = new int[5];
			pistoletType=0;
			inventaire[0]=pistoletType;
		}
		grenade = 0;
	}
	
	// Update is called once per frame
	void Update () {
        if (FpsController.surPlace)
        {
            deplacementObj = false;
        }else{
            deplacementObj = true;
        }
		PhotonView recupereUser = GetComponent<PhotonView>();
        if (recupereUser.isMine)
        {
            // On the owned copy the selected slot is re-read every frame, so pistoletType always
            // follows inventaire.
            pistoletType = inventaire[inventaireselection-1];
            if (pistoletType==0)
            {
                latetatoto = "0/0";
            }
            else
            {
                // Example: with size 30 and 12 shots taken, the text is 18/30. Once the magazine
                // is spent, ballesTirees is 31 and this would read -1, so the second form shows
                // 0/30 instead.
                latetatoto = (armesNombreDeBalle[pistoletType-1]-ballesTirees)+"/"+armesNombreDeBalle[pistoletType-1];
                if ((armesNombreDeBalle[pistoletType-1]-ballesTirees)<0)
                {
                    latetatoto = "0/"+armesNombreDeBalle[pistoletType-1];
                }
            }
		}
		// Example: a hit sets val, about 0.4 s later it is cleared, and the pause starts.
		if (val != 0)
		{
			clock2 += Time.deltaTime;
			if (clock2 > 0.4f)
			{
				clock2 = 0;
				val=0;
				pauseApresTouche = true;
			}
		}
		if (pauseApresTouche == true)
		{
			clock3 += Time.deltaTime;
			val=0;
			if (clock3 > 0.4f)
			{
				clock3 = 0;
				pauseApresTouche = false;
			}
		}
		// Counts a hit only on the frame val first becomes a new nonzero id, not on every frame it
		// stays set.
		if (val != valPeridode && val != 0)
		{
			valeuraffiche.killstot += 1;
		}
		valPeridode = val;
        if (recupereUser.isMine)
        {
            if (pistoletType > 0)
            {
                tempTir = armesIntervaleTemps[pistoletType - 1];
            }
            // Shows only the model matching pistoletType; 0 hides all six.
            if (pistoletType == 0)
            {
                pistolet1.SetActive(false);
                pistolet2.SetActive(false);
                pistolet3.SetActive(false);
                pistolet4.SetActive(false);
                pistolet5.SetActive(false);
                pistolet6.SetActive(false);
            }
            if (pistoletType == 1)
            {
                pistolet1.SetActive(true);
                pistolet2.SetActive(false);
                pistolet3.SetActive(false);
                pistolet4.SetActive(false);
                pistolet5.SetActive(false);
                pistolet6.SetActive(false);
            }
            if (pistoletType == 2)
            {
                pistolet1.SetActive(false);
                pistolet2.SetActive(true);
                pistolet3.SetActive(false);
                pistolet4.SetActive(false);
                pistolet5.SetActive(false);
                pistolet6.SetActive(false);
            }
            if (pistoletType == 3)
            {
                pistolet1.SetActive(false);
                pistolet2.SetActive(false);
                pistolet3.SetActive(true);
                pistolet4.SetActive(false);
                pistolet5.SetActive(false);
                pistolet6.SetActive(false);
            }
            if (pistoletType == 4)
            {
                pistolet1.SetActive(false);
                pistolet2.SetActive(false);
                pistolet3.SetActive(false);
                pistolet4.SetActive(true);
                pistolet5.SetActive(false);
                pistolet6.SetActive(false);
            }
            if (pistoletType == 5)
            {
                pistolet1.SetActive(false);
                pistolet2.SetActive(false);
                pistolet3.SetActive(false);
                pistolet4.SetActive(false);
                pistolet5.SetActive(true);
                pistolet6.SetActive(false);
            }
            if (pistoletType == 6)
            {
                pistolet1.SetActive(false);
                pistolet2.SetActive(false);
                pistolet3.SetActive(false);
                pistolet4.SetActive(false);
                pistolet5.SetActive(false);
                pistolet6.SetActive(true);
            }
		}
        if (recupereUser.isMine)
        {
		    // Cycles the slot from 1 to 5 and wraps, so 5 goes to 1. Switching to an armed slot
		    // sets ballesTirees to size+1, so that weapon starts empty and reloads if the reserve
		    // allows.
		    if(Input.GetKeyDown("f")||Input.GetKeyDown ("joystick button 8"))
		    {
		    	inventaireselection+=1;
		    	if (inventaireselection>5)
		    	{
		    		inventaireselection=1;
		    	}
		        pistoletType = inventaire[inventaireselection-1];
		        if (pistoletType>0)
		        {
		            ballesTirees = armesNombreDeBalle[pistoletType-1]+1;
		        }
		    }
		    if(Input.GetKeyDown("r")||Input.GetKeyDown ("joystick button 6"))
		    {
		    	// Throws a networked bombe from this transform, but only while grenades remain.
		    	if (grenade>0)
		    	{
		    		grenade-=1;
                    PhotonNetwork.Instantiate("bombe",
                    transform.position,
                    transform.rotation,
                    0
                    );
		    	}
		    }
		    if(Input.GetKeyDown("q")||Input.GetKeyDown ("joystick button 3"))
		    {
		    	// Each press flips which one of the pointer and the map board is active.
		    	if (txtmapaffiche==false)
		    	{
		    		txtmapaffiche=true;
		    	}else{
		    		txtmapaffiche=false;
		    	}
		    	if (txtmapaffiche==false)
		    	{
	                poiteur1.SetActive(true);
	                tableau.SetActive(false);
		    	}else
                {
		    		poiteur1.SetActive(false);
		            tableau.SetActive(true);
		    	}
		    	MapRoot.SetActive(recupereUser.isMine);
            }
		    // Fires using tirer as the timer set it in the previous frame. Type 6 spends a grenade
		    // to spawn a networked pro projectile instead of using balles.
		    if ((pistoletType>0)&&tirer)
		    {
		        if (pistoletType == 6)
		        {
		        	if (grenade>0)
		        	{
                		PhotonNetwork.Instantiate("pro",
                        transform.position,
                        transform.rotation,
                        0
                        );
		        		grenade-=1;
		        	}
		        }else{
		            // balles drops on every shot, even when the ray misses.
		            balles=balles-1;
		            // Hitscan from the centre of Camera.main's screen, reaching up to 500 units.
		            Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0));
		            RaycastHit hit;
		            // Shoot a ray into the Scene
		            bool isCollider = Physics.Raycast(ray, out hit, 500);
		            if (isCollider)
		            {
		                // If the Ray Hit debug it in the console
		                Debug.Log(hit.collider.name);
		                Debug.Log(hit.collider.name);
		            	// Hitting either player clone name stores that player's viewID in val. Any
		            	// other hit spawns a networked tiryou effect at the hit point, facing
		            	// along the surface normal.
		            	if (hit.collider.name=="fpsJEU2(Clone)")
		            	{
		            		val = hit.transform.gameObject.GetComponent<PhotonView>().viewID;
				            Debug.Log (hit.transform.gameObject.GetComponent<PhotonView>().viewID);

		            	}else if (hit.collider.name=="fpsJEU(Clone)"){
				            Debug.Log (hit.transform.gameObject.GetComponent<PhotonView>().viewID);
				            val = hit.transform.gameObject.GetComponent<PhotonView>().viewID;
		            	}else{
	                		PhotonNetwork.Instantiate("tiryou",
	                        hit.point,
	                        Quaternion.LookRotation(hit.normal),
	                        0
	                        );
		            	}
		            }
		        }
		    }
		
		    // LOOT
		    if(Input.GetKeyDown("e")||Input.GetKeyDown ("joystick button 1")) 
		    {
		        // The loot ray goes through the mouse position from this object's own Camera, not
		        // from the screen centre used for shots.
		        Ray ray = GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
		        RaycastHit hit;
		        bool isCollider = Physics.Raycast(ray, out hit, 500);
		        if (isCollider)
		        {
		            // Each pickup is matched by its scene name and by its (Clone) name, since
		            // Unity suffixes instantiated copies. The object is destroyed and its effect
		            // applied: recharge gives +20 balles, grenadeRECH +1 grenade, rechargeInOBJ +5
		            // balles, potionInObj sets the potion flag, and the vie items add 30 to
		            // detecteur.vie.
		            if (hit.collider.name=="recharge(Clone)")
		            {
		                Destroy(hit.transform.gameObject);
		                balles+=20;
		            }
		            if (hit.collider.name=="recharge")
		            {
		                Destroy(hit.transform.gameObject);
		                balles+=20;
		            }
		            if (hit.collider.name=="grenadeRECH(Clone)")
		            {
		                Destroy(hit.transform.gameObject);
		                grenade+=1;
		            }
		            if (hit.collider.name=="grenadeRECH")
		            {
		                Destroy(hit.transform.gameObject);
		                grenade+=1;
		            }
		            if (hit.collider.name=="rechargeInOBJ")
		            {
		                Destroy(hit.transform.gameObject);
		                balles+=5;
		            }
		            if (hit.collider.name=="rechargeInOBJ(Clone)")
		            {
		                Destroy(hit.transform.gameObject);
		                balles+=5;
		            }
		            if (hit.collider.name=="potionInObj")
		            {
		                Destroy(hit.transform.gameObject);
		                FpsController.potion = true;
		            }
		            if (hit.collider.name=="vieOBJ")
		            {
		                Destroy(hit.transform.gameObject);
		                detecteur.vie+=30;
		            }
		            if (hit.collider.name=="potionInObj(Clone)")
		            {
		                Destroy(hit.transform.gameObject);
		                FpsController.potion = true;
		            }
		            if (hit.collider.name=="vieOBJ(Clone)")
		            {
		                Destroy(hit.transform.gameObject);
		                detecteur.vie+=30;
		            }
		            if (hit.collider.name=="vie(Clone)")
		            {
		                Destroy(hit.transform.gameObject);
		                detecteur.vie+=30;
		            }
		            if (hit.collider.name=="vie")
		            {
		                Destroy(hit.transform.gameObject);
		                detecteur.vie+=30;
		            }
		            if (hit.collider.name=="armeInOBJ(Clone)")
		            {
		                Destroy(hit.transform.gameObject);
			        	// Random.Range with ints excludes the max, so tirage runs from 1 to 100.
			        	// Mapping: 1-19 and 86-89 give type 1 (23%), 20-29 type 2 (10%), 30-49 and
			        	// 90-100 type 3 (31%), 50-59 type 4 (10%), 60-79 type 5 (20%), and 80-85
			        	// type 6 (6%).
			        	tirage=Random.Range(1,101);
			            if (tirage == 101)
			            {
			                tirage = 100;
			            }
			            if (tirage < 20)
			            {
			                pistoletType = 1;
			            }
			            if (tirage > 19 && tirage < 30)
			            {
			                pistoletType = 2;
			            }
			            if (tirage > 29 && tirage < 50)
			            {
			                pistoletType = 3;
			            }
			            if (tirage > 49 && tirage < 60)
			            {
			                pistoletType = 4;
			            }
			            if (tirage > 59 && tirage < 80)
			            {
			                pistoletType = 5;
			            }
			            if (tirage > 79 && tirage < 86)
			            {
			                pistoletType = 6;
			            }
			            if (tirage > 85  && tirage < 90)
			            {
			                pistoletType = 1;
			            }
			            if (tirage > 89  && tirage < 111)
			            {
			                pistoletType = 3;
			            }
			            // Fills the first empty slot and selects it. When all five slots are
			            // filled, the new weapon replaces the selected slot.
			            if(inventaire[0]==0)
			            {
			            	inventaire[0]=pistoletType;
			            	inventaireselection = 1;
			            }else if(inventaire[1]==0)
			            {
			            	inventaire[1]=pistoletType;
			            	inventaireselection = 2;
			            }else if(inventaire[2]==0)
			            {
			            	inventaire[2]=pistoletType;
			            	inventaireselection = 3;
			            }else if(inventaire[3]==0)
			            {
			            	inventaire[3]=pistoletType;
			            	inventaireselection = 4;
			            }else if(inventaire[4]==0)
			            {
			            	inventaire[4]=pistoletType;
			            	inventaireselection = 5;
			            }else if(inventaire[4]>0)
			            {
			            	inventaire[inventaireselection-1]=pistoletType;
			            }
			            // The looted weapon starts with its magazine marked empty, so it reloads
			            // before it can fire.
			            pistoletType = inventaire[inventaireselection-1];
				        ballesTirees = armesNombreDeBalle[pistoletType-1]+1;
		            }
		            // Uses the same roll and slot rules as the (Clone) case above.
		            if (hit.collider.name=="armeInOBJ")
		            {
		                Destroy(hit.transform.gameObject);
			        	tirage=Random.Range(1,101);
			            if (tirage == 101)
			            {
			                tirage = 100;
			            }
			            if (tirage < 20)
			            {
			                pistoletType = 1;
			            }
			            if (tirage > 19 && tirage < 30)
			            {
			                pistoletType = 2;
			            }
			            if (tirage > 29 && tirage < 50)
			            {
			                pistoletType = 3;
			            }
			            if (tirage > 49 && tirage < 60)
			            {
			                pistoletType = 4;
			            }
			            if (tirage > 59 && tirage < 80)
			            {
			                pistoletType = 5;
			            }
			            if (tirage > 79 && tirage < 86)
			            {
			                pistoletType = 6;
			            }
			            if (tirage > 85  && tirage < 90)
			            {
			                pistoletType = 1;
			            }
			            if (tirage > 89  && tirage < 111)
			            {
			                pistoletType = 3;
			            }
			            if(inventaire[0]==0)
			            {
			            	inventaire[0]=pistoletType;
			            	inventaireselection = 1;
			            }else if(inventaire[1]==0)
			            {
			            	inventaire[1]=pistoletType;
			            	inventaireselection = 2;
			            }else if(inventaire[2]==0)
			            {
			            	inventaire[2]=pistoletType;
			            	inventaireselection = 3;
			            }else if(inventaire[3]==0)
			            {
			            	inventaire[3]=pistoletType;
			            	inventaireselection = 4;
			            }else if(inventaire[4]==0)
			            {
			            	inventaire[4]=pistoletType;
			            	inventaireselection = 5;
			            }else if(inventaire[4]>0)
			            {
			            	inventaire[inventaireselection-1]=pistoletType;
			            }
			            pistoletType = inventaire[inventaireselection-1];
				        ballesTirees = armesNombreDeBalle[pistoletType-1]+1;
		            }
		        }
		    }	
		}
		// FIN LOOT
        if (recupereUser.isMine)
        {
            if (pistoletType > 0)
            {
                // A shot starts on a mouse press or when the trigger axis rises past 0.2 from
                // below. Because && binds tighter than ||, the two axis tests form one unit.
                if (Input.GetMouseButtonDown(0) || CrossPlatformInputManager.GetAxis("tirbon") > 0.2 && tirbonPrecedent < 0.2)
                {
                    if (balles <= 0)
                    {
                    }
                    else
                    {
                        // This value exceeds any interval, so the timer below lets this same frame
                        // fire without waiting.
                        clock = 11111;
                        tirer = true;
                    }
                }
                // Releasing, by mouse or by the axis falling below 0.2, stops firing at once.
                if (Input.GetMouseButtonUp(0) || CrossPlatformInputManager.GetAxis("tirbon") < 0.2 && tirbonPrecedent > 0.2)
                {
                    tirer = false;
                }
                // Stores the axis only while it is pressed, so the next frame can spot a rise or
                // fall across 0.2.
                if (CrossPlatformInputManager.GetAxis("tirbon") < 0.2)
                {
                    tirbonPrecedent = 0;
                }
                else
                {
                    tirbonPrecedent = CrossPlatformInputManager.GetAxis("tirbon");
                }
            }
		}
        if (recupereUser.isMine)
        {
		    // Holding aim hides the main camera when armed. Type 2 uses AimCamera2, other weapons
		    // use AimCamera1, and unarmed uses neither.
		    if ((Input.GetMouseButton(1))||Input.GetKey ("joystick button 4"))
		    {
		    	if (pistoletType>0)
		    	{
		    		GetComponent<Camera>().enabled = false;
		    	}else{
		    		GetComponent<Camera>().enabled = true;
		    	}
                if (pistoletType == 2)
		    	{
		    		AimCamera1.enabled = false;
		    		AimCamera2.enabled = true;
		    	}else if (pistoletType == 0)
                {
		    		AimCamera1.enabled = false;
		    		AimCamera2.enabled = false;
                }else{
		    		AimCamera1.enabled = true;
		    		AimCamera2.enabled = false;
                }
		    }
            else
            {
		    	GetComponent<Camera>().enabled = true;
		    	AimCamera1.enabled = false;
		    	AimCamera2.enabled = false;
		    }
		}
        if (recupereUser.isMine)
        {
		    if (pistoletType > 0)
		    {
		        // Fire rate: once clock passes tempTir, a held button fires again and clock
		        // restarts at 0.01. Example: with tempTir 0.5, shots come a little over 0.49 s
		        // apart, plus up to one frame.
		        clock += Time.deltaTime;
		        if(clock>tempTir)
		        {
		            if (Input.GetMouseButton(0) || CrossPlatformInputManager.GetAxis("tirbon") > 0.2)
		            {
		                if (balles <= 0)
		                {
		                }
		                else
		                {
		                    tirer = true;
		                }
		            }
		            clock = 0.01f;
		        }
		        else
		        {
		            tirer = false;
		        }
		        // Every firing frame uses one shot of the magazine.
		        if(tirer)
		        {
		            ballesTirees+=1;
		        }
		        // Example: with size 30, the 31st increment makes ballesTirees 31 and cancels that
		        // shot, so a magazine yields 30 shots. A reload then needs a reserve of at least
		        // 30 balles (grenades for type 6); otherwise the weapon stays empty.
		        if(ballesTirees>armesNombreDeBalle[pistoletType-1])
		        {
					tirer = false;
			        if (pistoletType == 6)
			        {
			        	if(armesNombreDeBalle[pistoletType-1]>grenade)
			        	{
			        	}else{
                            // Plays the reload sound only on the first frame of a reload.
                            if (clockRecharge == 0)
                            {
                                AudioSource audio1 = GetComponent<AudioSource>();
                                audio1.Play();
                            }
		                    clockRecharge+=Time.deltaTime;
			        		// After armesTempDeRecharge seconds the magazine is full again. balles
			        		// is not changed here, because each shot already took from it.
			        		if(clockRecharge>armesTempDeRecharge[pistoletType-1])
		                	{
		                    	ballesTirees=0;
		                    	clockRecharge =0;
		                	}
			        	}
			        }else{
						if(armesNombreDeBalle[pistoletType-1]>balles)
			        	{
			        	}else{
                            if (clockRecharge == 0)
                            {
                                AudioSource audio1 = GetComponent<AudioSource>();
                                audio1.Play();
                            }
		                    clockRecharge+=Time.deltaTime;
			        		if(clockRecharge>armesTempDeRecharge[pistoletType-1])
		                	{
		                    	ballesTirees=0;
		                    	clockRecharge =0;
		                	}
			        	}
			        }
		        }
		        // The muzzle flash is visible exactly on firing frames.
		        if (tirer)
		        {
		            mussleFlash.SetActive(true);
		        }
                else
                {
		            mussleFlash.SetActive(false);
		        }
		    }
            else
            {
                mussleFlash.SetActive(false);
		    }
		}else{
            mussleFlash.SetActive(false);
            if (pistoletType == 0)
            {
                pistolet1.SetActive(false);
                pistolet2.SetActive(false);
                pistolet3.SetActive(false);
                pistolet4.SetActive(false);
                pistolet5.SetActive(false);
                pistolet6.SetActive(false);
            }
            if (pistoletType == 1)
            {
                pistolet1.SetActive(true);
                pistolet2.SetActive(false);
                pistolet3.SetActive(false);
                pistolet4.SetActive(false);
                pistolet5.SetActive(false);
                pistolet6.SetActive(false);
            }
            if (pistoletType == 2)
            {
                pistolet1.SetActive(false);
                pistolet2.SetActive(true);
                pistolet3.SetActive(false);
                pistolet4.SetActive(false);
                pistolet5.SetActive(false);
                pistolet6.SetActive(false);
            }
            if (pistoletType == 3)
            {
                pistolet1.SetActive(false);
                pistolet2.SetActive(false);
                pistolet3.SetActive(true);
                pistolet4.SetActive(false);
                pistolet5.SetActive(false);
                pistolet6.SetActive(false);
            }
            if (pistoletType == 4)
            {
                pistolet1.SetActive(false);
                pistolet2.SetActive(false);
                pistolet3.SetActive(false);
                pistolet4.SetActive(true);
                pistolet5.SetActive(false);
                pistolet6.SetActive(false);
            }
            if (pistoletType == 5)
            {
                pistolet1.SetActive(false);
                pistolet2.SetActive(false);
                pistolet3.SetActive(false);
                pistolet4.SetActive(false);
                pistolet5.SetActive(true);
                pistolet6.SetActive(false);
            }
            if (pistoletType == 6)
            {
                pistolet1.SetActive(false);
                pistolet2.SetActive(false);
                pistolet3.SetActive(false);
                pistolet4.SetActive(false);
                pistolet5.SetActive(false);
                pistolet6.SetActive(true);
            }
			tirer = false;
			AimCamera1.enabled = false;
			AimCamera2.enabled = false;
		}
	}
}
