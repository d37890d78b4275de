/*
 * Spawns falling money prefabs across the width of this object, at intervals set per level. Start
 * reads SelectedLevel from PlayerPrefs and picks that level's rate array. For each non-zero entry
 * it schedules one repeating invoke, which calls the matching spawn method by name. Every spawn
 * method first checks GameManager.isPaused. It then calls randomSpawnPosition to fill the shared
 * spawnPosition field, and instantiates its prefab at that x with this object's y and z. Both
 * steps run back to back within one call, so each spawn uses the x that was just drawn for it.
 */
using UnityEngine;

public class MoneySpawner : MonoBehaviour
{
    /// <summary>
    /// Twelve denomination prefabs, in the same order as the indexes of each level's rate array.
    /// Index 0 is cent5, 1 is cent10, 2 is cent50, 3 is cent75, 4 is dollar1, and so on through 11
    /// for dollar75. A prefab left unassigned makes Instantiate throw once its rate is non-zero.
    /// </summary>
    public GameObject cent5;
    public GameObject cent10;
    public GameObject cent50;
    public GameObject cent75;
    public GameObject dollar1;
    public GameObject dollar2;
    public GameObject dollar5;
    public GameObject dollar10;
    public GameObject dollar20;
    public GameObject dollar30;
    public GameObject dollar50;
    public GameObject dollar75;
    /// <summary>
    /// Per-level timings in seconds, one entry per denomination in the prefab order above. Each
    /// entry is used both as the delay before the first spawn and as the gap between spawns, and 0
    /// keeps that denomination off the level. Only the selected level's array is read, but it needs
    /// at least twelve entries. Otherwise Start throws IndexOutOfRangeException part-way through,
    /// and the invokes scheduled before that point stay active.
    /// </summary>
    public float[] level01MoneyTypesSpawnRate;
    public float[] level02MoneyTypesSpawnRate;
    public float[] level03MoneyTypesSpawnRate;
    public float[] level04MoneyTypesSpawnRate;
    public float[] level05MoneyTypesSpawnRate;
    /// <summary>
    /// Scratch x value written by randomSpawnPosition and read straight after in the same spawn
    /// call; it carries no meaning from one spawn to the next.
    /// </summary>
    private float spawnPosition;

    void Start ()
    {
        // GetInt returns 0 if SelectedLevel was never stored, which falls to the default case and
        // spawns nothing. The main menu's reset stores 1, so level one is used after a reset.
        switch(PlayerPrefs.GetInt("SelectedLevel"))
        {
            // Every case repeats the same twelve checks against its own array. Example: with
            // level01MoneyTypesSpawnRate[4] set to 2.5, spawn1Dollar first runs 2.5 seconds after
            // Start and then every 2.5 seconds until cancelled or the object is destroyed. Each
            // denomination runs on its own timer, so entries of 2 and 3 both fire at the 6-second
            // mark.
            case 1:
                if(level01MoneyTypesSpawnRate[0] != 0)
                {
                    // The string has to match the method name exactly. If a spawn method is
                    // renamed without updating every case, that denomination simply stops
                    // appearing, with no compile error.
                    InvokeRepeating("spawn5Cent", level01MoneyTypesSpawnRate[0], level01MoneyTypesSpawnRate[0]);
                }
        
                if(level01MoneyTypesSpawnRate[1] != 0)
                {
                    InvokeRepeating("spawn10Cent", level01MoneyTypesSpawnRate[1], level01MoneyTypesSpawnRate[1]);	
                }
        
                if(level01MoneyTypesSpawnRate[2] != 0)
                {
                InvokeRepeating("spawn50Cent", level01MoneyTypesSpawnRate[2], level01MoneyTypesSpawnRate[2]);
                }
        
                if(level01MoneyTypesSpawnRate[3] != 0)
                {
                    InvokeRepeating("spawn75Cent", level01MoneyTypesSpawnRate[3], level01MoneyTypesSpawnRate[3]);
                }
        
                if(level01MoneyTypesSpawnRate[4] != 0)
                {
                    InvokeRepeating("spawn1Dollar", level01MoneyTypesSpawnRate[4], level01MoneyTypesSpawnRate[4]);
                }
        
                if(level01MoneyTypesSpawnRate[5] != 0)
                {
                    InvokeRepeating("spawn2Dollar", level01MoneyTypesSpawnRate[5], level01MoneyTypesSpawnRate[5]);
                }
        
                if(level01MoneyTypesSpawnRate[6] != 0)
                {
                    InvokeRepeating("spawn5Dollar", level01MoneyTypesSpawnRate[6], level01MoneyTypesSpawnRate[6]);
                }
        
                if(level01MoneyTypesSpawnRate[7] != 0)
                {
                    InvokeRepeating("spawn10Dollar", level01MoneyTypesSpawnRate[7], level01MoneyTypesSpawnRate[7]);
                }
        
                if(level01MoneyTypesSpawnRate[8] != 0)
                {
                    InvokeRepeating("spawn20Dollar", level01MoneyTypesSpawnRate[8], level01MoneyTypesSpawnRate[8]);
                }
        
                if(level01MoneyTypesSpawnRate[9] != 0)
                {
                    InvokeRepeating("spawn30Dollar", level01MoneyTypesSpawnRate[9], level01MoneyTypesSpawnRate[9]);
                }
        
                if(level01MoneyTypesSpawnRate[10] != 0)
                {
                    InvokeRepeating("spawn50Dollar", level01MoneyTypesSpawnRate[10], level01MoneyTypesSpawnRate[10]);
                }
        
                if(level01MoneyTypesSpawnRate[11] != 0)
                {
                    InvokeRepeating("spawn75Dollar", level01MoneyTypesSpawnRate[11], level01MoneyTypesSpawnRate[11]);
                }
                break;
    
            // Level 2 reads level02MoneyTypesSpawnRate, with the same index-to-denomination
            // mapping as level 1.
            case 2:
                if(level02MoneyTypesSpawnRate[0] != 0)
                {
                    InvokeRepeating("spawn5Cent", level02MoneyTypesSpawnRate[0], level02MoneyTypesSpawnRate[0]);
                }
        
                if(level02MoneyTypesSpawnRate[1] != 0)
                {
                    InvokeRepeating("spawn10Cent", level02MoneyTypesSpawnRate[1], level02MoneyTypesSpawnRate[1]);	
                }
        
                if(level02MoneyTypesSpawnRate[2] != 0)
                {
                InvokeRepeating("spawn50Cent", level02MoneyTypesSpawnRate[2], level02MoneyTypesSpawnRate[2]);
                }
        
                if(level02MoneyTypesSpawnRate[3] != 0)
                {
                    InvokeRepeating("spawn75Cent", level02MoneyTypesSpawnRate[3], level02MoneyTypesSpawnRate[3]);
                }
        
                if(level02MoneyTypesSpawnRate[4] != 0)
                {
                    InvokeRepeating("spawn1Dollar", level02MoneyTypesSpawnRate[4], level02MoneyTypesSpawnRate[4]);
                }
        
                if(level02MoneyTypesSpawnRate[5] != 0)
                {
                    InvokeRepeating("spawn2Dollar", level02MoneyTypesSpawnRate[5], level02MoneyTypesSpawnRate[5]);
                }
        
                if(level02MoneyTypesSpawnRate[6] != 0)
                {
                    InvokeRepeating("spawn5Dollar", level02MoneyTypesSpawnRate[6], level02MoneyTypesSpawnRate[6]);
                }
        
                if(level02MoneyTypesSpawnRate[7] != 0)
                {
                    InvokeRepeating("spawn10Dollar", level02MoneyTypesSpawnRate[7], level02MoneyTypesSpawnRate[7]);
                }
        
                if(level02MoneyTypesSpawnRate[8] != 0)
                {
                    InvokeRepeating("spawn20Dollar", level02MoneyTypesSpawnRate[8], level02MoneyTypesSpawnRate[8]);
                }
        
                if(level02MoneyTypesSpawnRate[9] != 0)
                {
                    InvokeRepeating("spawn30Dollar", level02MoneyTypesSpawnRate[9], level02MoneyTypesSpawnRate[9]);
                }
        
                if(level02MoneyTypesSpawnRate[10] != 0)
                {
                    InvokeRepeating("spawn50Dollar", level02MoneyTypesSpawnRate[10], level02MoneyTypesSpawnRate[10]);
                }
        
                if(level02MoneyTypesSpawnRate[11] != 0)
                {
                    InvokeRepeating("spawn75Dollar", level02MoneyTypesSpawnRate[11], level02MoneyTypesSpawnRate[11]);
                }
                break;
        
            // Level 3 reads level03MoneyTypesSpawnRate; index 0 is still 5 cents and index 11 is
            // still 75 dollars.
            case 3:
                if(level03MoneyTypesSpawnRate[0] != 0)
                {
                    InvokeRepeating("spawn5Cent", level03MoneyTypesSpawnRate[0], level03MoneyTypesSpawnRate[0]);
                }
        
                if(level03MoneyTypesSpawnRate[1] != 0)
                {
                    InvokeRepeating("spawn10Cent", level03MoneyTypesSpawnRate[1], level03MoneyTypesSpawnRate[1]);	
                }
        
                if(level03MoneyTypesSpawnRate[2] != 0)
                {
                InvokeRepeating("spawn50Cent", level03MoneyTypesSpawnRate[2], level03MoneyTypesSpawnRate[2]);
                }
        
                if(level03MoneyTypesSpawnRate[3] != 0)
                {
                    InvokeRepeating("spawn75Cent", level03MoneyTypesSpawnRate[3], level03MoneyTypesSpawnRate[3]);
                }
        
                if(level03MoneyTypesSpawnRate[4] != 0)
                {
                    InvokeRepeating("spawn1Dollar", level03MoneyTypesSpawnRate[4], level03MoneyTypesSpawnRate[4]);
                }
        
                if(level03MoneyTypesSpawnRate[5] != 0)
                {
                    InvokeRepeating("spawn2Dollar", level03MoneyTypesSpawnRate[5], level03MoneyTypesSpawnRate[5]);
                }
        
                if(level03MoneyTypesSpawnRate[6] != 0)
                {
                    InvokeRepeating("spawn5Dollar", level03MoneyTypesSpawnRate[6], level03MoneyTypesSpawnRate[6]);
                }
        
                if(level03MoneyTypesSpawnRate[7] != 0)
                {
                    InvokeRepeating("spawn10Dollar", level03MoneyTypesSpawnRate[7], level03MoneyTypesSpawnRate[7]);
                }
        
                if(level03MoneyTypesSpawnRate[8] != 0)
                {
                    InvokeRepeating("spawn20Dollar", level03MoneyTypesSpawnRate[8], level03MoneyTypesSpawnRate[8]);
                }
        
                if(level03MoneyTypesSpawnRate[9] != 0)
                {
                    InvokeRepeating("spawn30Dollar", level03MoneyTypesSpawnRate[9], level03MoneyTypesSpawnRate[9]);
                }
        
                if(level03MoneyTypesSpawnRate[10] != 0)
                {
                    InvokeRepeating("spawn50Dollar", level03MoneyTypesSpawnRate[10], level03MoneyTypesSpawnRate[10]);
                }
        
                if(level03MoneyTypesSpawnRate[11] != 0)
                {
                    InvokeRepeating("spawn75Dollar", level03MoneyTypesSpawnRate[11], level03MoneyTypesSpawnRate[11]);
                }
                break;
    
            // Level 4 reads level04MoneyTypesSpawnRate, with zero entries again leaving their
            // denominations out.
            case 4:
                if(level04MoneyTypesSpawnRate[0] != 0)
                {
                    InvokeRepeating("spawn5Cent", level04MoneyTypesSpawnRate[0], level04MoneyTypesSpawnRate[0]);
                }
        
                if(level04MoneyTypesSpawnRate[1] != 0)
                {
                    InvokeRepeating("spawn10Cent", level04MoneyTypesSpawnRate[1], level04MoneyTypesSpawnRate[1]);	
                }
        
                if(level04MoneyTypesSpawnRate[2] != 0)
                {
                InvokeRepeating("spawn50Cent", level04MoneyTypesSpawnRate[2], level04MoneyTypesSpawnRate[2]);
                }
        
                if(level04MoneyTypesSpawnRate[3] != 0)
                {
                    InvokeRepeating("spawn75Cent", level04MoneyTypesSpawnRate[3], level04MoneyTypesSpawnRate[3]);
                }
        
                if(level04MoneyTypesSpawnRate[4] != 0)
                {
                    InvokeRepeating("spawn1Dollar", level04MoneyTypesSpawnRate[4], level04MoneyTypesSpawnRate[4]);
                }
        
                if(level04MoneyTypesSpawnRate[5] != 0)
                {
                    InvokeRepeating("spawn2Dollar", level04MoneyTypesSpawnRate[5], level04MoneyTypesSpawnRate[5]);
                }
        
                if(level04MoneyTypesSpawnRate[6] != 0)
                {
                    InvokeRepeating("spawn5Dollar", level04MoneyTypesSpawnRate[6], level04MoneyTypesSpawnRate[6]);
                }
        
                if(level04MoneyTypesSpawnRate[7] != 0)
                {
                    InvokeRepeating("spawn10Dollar", level04MoneyTypesSpawnRate[7], level04MoneyTypesSpawnRate[7]);
                }
        
                if(level04MoneyTypesSpawnRate[8] != 0)
                {
                    InvokeRepeating("spawn20Dollar", level04MoneyTypesSpawnRate[8], level04MoneyTypesSpawnRate[8]);
                }
        
                if(level04MoneyTypesSpawnRate[9] != 0)
                {
                    InvokeRepeating("spawn30Dollar", level04MoneyTypesSpawnRate[9], level04MoneyTypesSpawnRate[9]);
                }
        
                if(level04MoneyTypesSpawnRate[10] != 0)
                {
                    InvokeRepeating("spawn50Dollar", level04MoneyTypesSpawnRate[10], level04MoneyTypesSpawnRate[10]);
                }
        
                if(level04MoneyTypesSpawnRate[11] != 0)
                {
                    InvokeRepeating("spawn75Dollar", level04MoneyTypesSpawnRate[11], level04MoneyTypesSpawnRate[11]);
                }
                break;

            // Level 5 reads level05MoneyTypesSpawnRate, the last array any case uses.
            case 5:
                if(level05MoneyTypesSpawnRate[0] != 0)
                {
                    InvokeRepeating("spawn5Cent", level05MoneyTypesSpawnRate[0], level05MoneyTypesSpawnRate[0]);
                }
        
                if(level05MoneyTypesSpawnRate[1] != 0)
                {
                    InvokeRepeating("spawn10Cent", level05MoneyTypesSpawnRate[1], level05MoneyTypesSpawnRate[1]);	
                }
        
                if(level05MoneyTypesSpawnRate[2] != 0)
                {
                InvokeRepeating("spawn50Cent", level05MoneyTypesSpawnRate[2], level05MoneyTypesSpawnRate[2]);
                }
        
                if(level05MoneyTypesSpawnRate[3] != 0)
                {
                    InvokeRepeating("spawn75Cent", level05MoneyTypesSpawnRate[3], level05MoneyTypesSpawnRate[3]);
                }
        
                if(level05MoneyTypesSpawnRate[4] != 0)
                {
                    InvokeRepeating("spawn1Dollar", level05MoneyTypesSpawnRate[4], level05MoneyTypesSpawnRate[4]);
                }
        
                if(level05MoneyTypesSpawnRate[5] != 0)
                {
                    InvokeRepeating("spawn2Dollar", level05MoneyTypesSpawnRate[5], level05MoneyTypesSpawnRate[5]);
                }
        
                if(level05MoneyTypesSpawnRate[6] != 0)
                {
                    InvokeRepeating("spawn5Dollar", level05MoneyTypesSpawnRate[6], level05MoneyTypesSpawnRate[6]);
                }
        
                if(level05MoneyTypesSpawnRate[7] != 0)
                {
                    InvokeRepeating("spawn10Dollar", level05MoneyTypesSpawnRate[7], level05MoneyTypesSpawnRate[7]);
                }
        
                if(level05MoneyTypesSpawnRate[8] != 0)
                {
                    InvokeRepeating("spawn20Dollar", level05MoneyTypesSpawnRate[8], level05MoneyTypesSpawnRate[8]);
                }
        
                if(level05MoneyTypesSpawnRate[9] != 0)
                {
                    InvokeRepeating("spawn30Dollar", level05MoneyTypesSpawnRate[9], level05MoneyTypesSpawnRate[9]);
                }
        
                if(level05MoneyTypesSpawnRate[10] != 0)
                {
                    InvokeRepeating("spawn50Dollar", level05MoneyTypesSpawnRate[10], level05MoneyTypesSpawnRate[10]);
                }
        
                if(level05MoneyTypesSpawnRate[11] != 0)
                {
                    InvokeRepeating("spawn75Dollar", level05MoneyTypesSpawnRate[11], level05MoneyTypesSpawnRate[11]);
                }
                break;

            // Any other stored level, including 0 from a missing key, leaves the scene with no
            // money spawning.
            default:break;
        }
	}

	void Update ()
    {
	    
	}

    /// <summary>
    /// Driven by the timer for index 0. A tick that arrives while GameManager.isPaused is true is
    /// dropped, not queued, so a pause leaves a gap in the stream rather than a burst on resume.
    /// </summary>
    void spawn5Cent()
    {
        if(!GameManager.isPaused)
        {
            // Has to run before Instantiate, which reads the spawnPosition it sets.
            randomSpawnPosition();
            // Quaternion.identity replaces any rotation stored on the prefab. The y and z come
            // from this object, so every coin starts at the same height and depth.
            Instantiate(cent5, new Vector3(spawnPosition, transform.position.y, transform.position.z), Quaternion.identity);
        }
    }

    /// <summary>
    /// Timer for index 1; same pause check and placement as spawn5Cent, using the cent10 prefab.
    /// </summary>
    void spawn10Cent()
    {
        if(!GameManager.isPaused)
        {
            randomSpawnPosition();
            Instantiate(cent10, new Vector3(spawnPosition, transform.position.y, transform.position.z), Quaternion.identity);
        }
    }

    /// <summary>
    /// Timer for index 2; same pause check and placement, using the cent50 prefab.
    /// </summary>
    void spawn50Cent()
    {
        if(!GameManager.isPaused)
        {
            randomSpawnPosition();
            Instantiate(cent50, new Vector3(spawnPosition, transform.position.y, transform.position.z), Quaternion.identity);
        }
    }

    /// <summary>
    /// Timer for index 3; same pause check and placement, using the cent75 prefab.
    /// </summary>
    void spawn75Cent()
    {
        if(!GameManager.isPaused)
        {
            randomSpawnPosition();
            Instantiate(cent75, new Vector3(spawnPosition, transform.position.y, transform.position.z), Quaternion.identity);
        }
    }

    /// <summary>
    /// Timer for index 4; same pause check and placement, using the dollar1 prefab.
    /// </summary>
    void spawn1Dollar()
    {
        if(!GameManager.isPaused)
        {
            randomSpawnPosition();
            Instantiate(dollar1, new Vector3(spawnPosition, transform.position.y, transform.position.z), Quaternion.identity);
        }
    }

    /// <summary>
    /// Timer for index 5; same pause check and placement, using the dollar2 prefab.
    /// </summary>
    void spawn2Dollar()
    {
        if(!GameManager.isPaused)
        {
            randomSpawnPosition();
            Instantiate(dollar2, new Vector3(spawnPosition, transform.position.y, transform.position.z), Quaternion.identity);
        }
    }

    /// <summary>
    /// Timer for index 6; same pause check and placement, using the dollar5 prefab.
    /// </summary>
    void spawn5Dollar()
    {
        if(!GameManager.isPaused)
        {
            randomSpawnPosition();
            Instantiate(dollar5, new Vector3(spawnPosition, transform.position.y, transform.position.z), Quaternion.identity);
        }
    }

    /// <summary>
    /// Timer for index 7; same pause check and placement, using the dollar10 prefab.
    /// </summary>
    void spawn10Dollar()
    {
        if(!GameManager.isPaused)
        {
            randomSpawnPosition();
            Instantiate(dollar10, new Vector3(spawnPosition, transform.position.y, transform.position.z), Quaternion.identity);
        }
    }

    /// <summary>
    /// Timer for index 8; same pause check and placement, using the dollar20 prefab.
    /// </summary>
    void spawn20Dollar()
    {
        if(!GameManager.isPaused)
        {
            randomSpawnPosition();
            Instantiate(dollar20, new Vector3(spawnPosition, transform.position.y, transform.position.z), Quaternion.identity);
        }
    }

    /// <summary>
    /// Timer for index 9; same pause check and placement, using the dollar30 prefab.
    /// </summary>
    void spawn30Dollar()
    {
        if(!GameManager.isPaused)
        {
            randomSpawnPosition();
            Instantiate(dollar30, new Vector3(spawnPosition, transform.position.y, transform.position.z), Quaternion.identity);
        }
    }

    /// <summary>
    /// Timer for index 10; same pause check and placement, using the dollar50 prefab.
    /// </summary>
    void spawn50Dollar()
    {
        if(!GameManager.isPaused)
        {
            randomSpawnPosition();
            Instantiate(dollar50, new Vector3(spawnPosition, transform.position.y, transform.position.z), Quaternion.identity);
        }
    }

    /// <summary>
    /// Timer for index 11, the last entry each level array must have; same pause check and
    /// placement, using the dollar75 prefab.
    /// </summary>
    void spawn75Dollar()
    {
        if(!GameManager.isPaused)
        {
            randomSpawnPosition();
            Instantiate(dollar75, new Vector3(spawnPosition, transform.position.y, transform.position.z), Quaternion.identity);
        }
    }

    /// <summary>
    /// Draws an x between minus and plus this object's local x scale divided by 2.2. With a scale
    /// of 10 the range is -4.545 to 4.545, keeping spawns about 0.45 inside each edge of a 10-wide
    /// band. The range is centred on world x = 0, not on this object's position. It uses only the
    /// local scale, so moving the spawner sideways or scaling a parent does not shift or widen it.
    /// </summary>
    void randomSpawnPosition()
    {
        spawnPosition = Random.Range(-(transform.localScale.x/2.2f), transform.localScale.x/2.2f);
    }
}
