/*
 * Streams the endless level around the bike. Streets from a cache are chained STREET_LENGTH apart
 * ahead of the camera and recycled once they pass the bottom of the screen. Four rows of random
 * buildings below and to the sides are filled and pruned the same way, using screen positions.
 * Awake sets up the building rows and publishes the collectible cache. Start publishes the
 * obstacle cache, lays the first street at the origin and starts the periodic coroutines. Each new
 * street's template comes from counters that alternate empty streets, runs of obstacles and
 * accelerators, and difficulty rises with game duration.
 */
using UnityEngine;
using System.Collections;

public class WorldBuilder : MonoBehaviour
{
    private const float STREET_LENGTH = 72f;
    private const float BUILDINGS_POSITION_Y = -770f;
    private const float BUILDINGS_SPACING = 250f;
        
    public CacheArray streetssCache;
    public CacheArray obstacleCache;
    public Transform bikeTransform;
    public GameObjectCache collecibleCache;
    
    Camera	gameCamera;
    int		buildingRows;
    ArrayList	buildings;
    
    public	GameObjectCache	buildingsCache;
    
    /// <summary>
    /// Counts streets since the last counter reset. Once it passes obstacleInterval, obstacle
    /// streets begin.
    /// </summary>
    int	streetsSinceObstacle;
    /// <summary>
    /// Counts streets in the current run of obstacles, compared against objstacleDuration.
    /// </summary>
    int	streetsWithObstacles;
    
    int 	streetCount;
    bool	isTunnel;

    /// <summary>
    /// Ordered oldest first. UpdateStreets reads the first and last entries, so the list must never
    /// be empty; Start adds the first street before any Update runs.
    /// </summary>
    ArrayList	activeStreet;
    
    void Awake()
    {
        gameCamera = Camera.mainCamera;
        activeStreet = new ArrayList(4);
        
        GameContext.Current.CollectibleCache = collecibleCache;
        
        InitBuildings();
    }
    
    void Start()
    {
        GameContext.Current.ObstaclesCache = obstacleCache;
        
        // Seeds the chain with an empty Street5 at the origin. Every later street is positioned
        // relative to the last one.
        AddNewStreet(new StreetInformation(StreetType.Street5), Vector3.zero);
        
        UpdateBuildings();
        
        StartCoroutine("CountBuildings");
        StartCoroutine("StartCleanup");
    }
    
    void Update()
    {
        // A bike that falls below y = −10 reloads the game scene.
        if (bikeTransform.position.y < -10)
        {
            Application.LoadLevel("GameScene");
        }
        
        UpdateStreets();
        UpdateBuildings();
    }
    
    
    /// <summary>
    /// Starts at int.MinValue so the first count always sets and logs a maximum.
    /// </summary>
    int maxBuildings = int.MinValue;
    ArrayList buildingsToBeRemoved = new ArrayList(16);
	
	#region "Buildings"
	
	/// <summary>
	/// The x offsets of the four rows, two on each side. Their count sets buildingRows.
	/// </summary>
	private static float[] buildingPosX = new float[] {-800f, -400f, 400f, 800f};
    void InitBuildings()
    {
        buildingRows = buildingPosX.Length;
        buildings = new ArrayList(buildingRows);
        
        for (int i = 0; i < buildingRows; i++)
        {
            buildings.Add(new ArrayList(8));
        }
    }
    
    IEnumerator CountBuildings()
    {
        while (true)
        {
            yield return new WaitForSeconds(2);
            
                // This local array hides the field of the same name. It counts every object tagged
                // Building every 2 seconds and logs when a new peak is reached.
                GameObject[] buildings = GameObject.FindGameObjectsWithTag("Building");
                
                if (buildings.Length > maxBuildings)
                {
                    maxBuildings = buildings.Length;
                    
                    Debug.Log ("Maximum active Buildings: "+maxBuildings);
                }
        }
    }
    
    void UpdateBuildings()
    {
        for (int i = 0; i < buildingRows; i++)
        {
            ArrayList buildingRow = (ArrayList)buildings[i];
            
            UpdateBuildingsArray(buildingRow, buildingPosX[i], i);
        }
    }
    
    void UpdateBuildingsArray(ArrayList row, float posX, int index)
    {
        // Rows are staggered along z. An empty even row starts its test at z = −875 and an odd row
        // at −750, so their first buildings land at −625 and −500.
        float factor = index % 2 == 0 ? 3.5f : 3f;
        
        Vector3 pos = new Vector3(posX, BUILDINGS_POSITION_Y, -BUILDINGS_SPACING * factor);
        // A row that already has buildings continues from its last, newest building.
        if (row.Count > 0)
        {
            Transform lastBuilding = (Transform)row[row.Count-1];
            pos = lastBuilding.position;
        }
        
        int tries = 0;
        while (true)
        {
            // Caps each call at 21 iterations, so one frame adds at most 21 buildings per row.
            if (tries++ > 20)
            {
                break ;
            }
            
            pos.z += BUILDINGS_SPACING;
            
            // The slot one spacing behind the new building is tested. A building is added while
            // that slot is still at or below the top edge of the screen, so each row reaches one
            // building past the visible top.
            Vector3 posTest = pos;
            posTest.z -= BUILDINGS_SPACING;
            
            Vector3 screenPos = gameCamera.WorldToScreenPoint(posTest);
            if (screenPos.y <= Screen.height)
            {
                Transform newBuildingTransform = buildingsCache.GetRandomItem();
                
                newBuildingTransform.position = pos;
                
                newBuildingTransform.Rotate(new Vector3(0, UnityEngine.Random.Range(0f, 360f), 0));
                
                row.Add(newBuildingTransform);
            }
            else
            {
                break ;
            }
        }
    }
    
    /// <summary>
    /// A building is removed once the point one spacing in front of it falls below the bottom of
    /// the screen. Removals are gathered first and applied afterwards, so the row is not changed
    /// while it is being enumerated.
    /// </summary>
    int RemoveOutOfViewBuildings(ArrayList row)
    {
        buildingsToBeRemoved.Clear();
        
        foreach (Transform building in row)
        {
            Vector3 inFrontOfBuildingPos = building.position;
            
            inFrontOfBuildingPos.z += BUILDINGS_SPACING;
            
            Vector3 screenPos = gameCamera.WorldToScreenPoint(inFrontOfBuildingPos);
            if (screenPos.y < 0)
            {
                buildingsToBeRemoved.Add(building);
            }
        }
        
        foreach (Transform building in buildingsToBeRemoved)
        {
            row.Remove(building);
            GameObjectCache.DestroyGameObject(building);
        }
        
        return buildingsToBeRemoved.Count;
    }
    
    /// <summary>
    /// Starting the collectible loop 2 seconds after the building loop staggers the two 4 second
    /// cleanups, so one runs every 2 seconds.
    /// </summary>
    IEnumerator StartCleanup()
    {
        StartCoroutine("CleanupBuildings");
        
        yield return new WaitForSeconds(2);
        
        StartCoroutine("CleanupCollectibles");
    }
    
    IEnumerator CleanupBuildings()
    {
        while (true)
        {
            yield return new WaitForSeconds(4);
            
            int deletedBuildings = 0;
            for (int i = 0; i < buildings.Count; i++)
            {
                ArrayList buildingRow = (ArrayList)buildings[i];
                deletedBuildings += RemoveOutOfViewBuildings(buildingRow);
            }
        }
    }
    
    IEnumerator CleanupCollectibles()
    {
        while (true)
        {
            yield return new WaitForSeconds(4);
            
            
            Vector3 bikePos = GameContext.Current.Bike.transform.position;
            // Collectibles more than 4 units behind the bike are released.
            float bikePosZ = bikePos.z - 4;
            
            // Only the cache's first array is scanned. Inactive entries are skipped because they
            // are already idle in the cache.
            ArrayList collectibleArray = collecibleCache.GetFirstArray();
            foreach (Transform aTile in collectibleArray)
            {
                if (aTile.gameObject.active)
                {
                    Vector3 collectiblePos = aTile.position;
                    if (collectiblePos.z < bikePosZ)
                    {
                        GameObjectCache.DestroyGameObject(aTile);
                    }
                }
            }
            
            Debug.Log("Total cached COLLECTIBLES: "+collectibleArray.Count);
        }
    }
    
    #endregion
    
    #region "Streets"
    /// <summary>
    /// Appends the street that follows lastStreet, choosing its type and template, and places it
    /// one street length further along z.
    /// </summary>
    void AddNewStreet(StreetControl lastStreet)
    {
        StreetType nextStreetType	= GetNextStreetType(lastStreet.Information.Type);
        
        StreetInformation info		= new StreetInformation(nextStreetType, GetNextTemplate(nextStreetType));
        
        AddNewStreet(info, GetNextStreetPosition(lastStreet));
    }
    
    StreetControl AddNewStreet(StreetInformation newStreetInformation, Vector3 position)
    {
        // The street type's integer value selects which pool in the streets cache supplies the
        // object.
        int typeVal = (int)newStreetInformation.Type ;
        
        Transform newStreetTransform = streetssCache.GetObject (typeVal);
        
        StreetControl street = (StreetControl)newStreetTransform.GetComponent(typeof(StreetControl));
        street.Init(newStreetInformation, position);
        
        activeStreet.Add(street);
        
        return street;
    }
    
    void UpdateStreets()
    {
        // When the newest street's screen position is at or below the top edge, one more street is
        // appended, at most one per frame.
        StreetControl lastStreet = (StreetControl)activeStreet[activeStreet.Count-1];
        Vector2 streetScreenPos	= lastStreet.GetScreenPosition(gameCamera);
        
        if (streetScreenPos.y <= Screen.height)
        {
            AddNewStreet(lastStreet);
        }
        
        StreetControl firstStreet = (StreetControl)activeStreet[0];
        Vector3 pos = firstStreet.MyTransform.position;
        // The far end of the oldest street is tested. Once even that point is below the bottom of
        // the screen, the whole street is behind the camera and goes back to the cache.
        pos.z += STREET_LENGTH;
        
        Vector3 screenPos = gameCamera.WorldToScreenPoint(pos);
        if (screenPos.y < 0)
        {
            Transform myTransform = firstStreet.MyTransform;
            activeStreet.Remove(firstStreet);
            streetssCache.KillObject (myTransform);
        }
    }
    
    Vector3 GetNextStreetPosition(StreetControl street)
    {
        return street.MyTransform.position + new Vector3(0, 0, STREET_LENGTH);
    }
    
    StreetType GetNextStreetType(StreetType forType)
    {
        // Returns Street5 whatever type is passed in.
        return StreetType.Street5;
    }
    #endregion
    
    
    #region "StreetTemplate"
    int totalStreets;
    /// <summary>
    /// The number of empty streets before obstacles start, and the number of obstacle streets in
    /// each run. Both are reset by ResetStreetCounter as game duration grows.
    /// </summary>
    int obstacleInterval = 2;
    int objstacleDuration = 4;
    
    StreetTemplate GetNextTemplate(StreetType streetType)
    {
        StreetTemplate template = null;
        
        totalStreets++;
        
        // With interval 2 and duration 4, streets 1 and 2 are empty and streets 3 to 6 get
        // obstacles. Street 7 gets an accelerator and resets the counters, so the cycle repeats.
        // While PowerupJet is set, no accelerator is given and obstacles continue without a reset.
        if (++streetsSinceObstacle > obstacleInterval)
        {
            if (streetsWithObstacles++ < objstacleDuration)
            {
                template = GetRandomObstacle(streetType);
            }
            else if (!GameContext.Current.PowerupJet)
            {
                template = GetRandomAccelerator(streetType);
                ResetStreetCounter();
            }
            else 
            {
                template = GetRandomObstacle(streetType);
            }
        }
        // Streets without obstacles get an empty template.
        if (template == null)
        {
            template = new StreetTemplate(new StreetTemplateItem[]{});
        }
        return template;
    }
    
    void ResetStreetCounter()
    {
        streetsSinceObstacle = 0;
        streetsWithObstacles = 0;
        
        // Longer games get longer obstacle runs, from 4 streets below 30 up to 8. From 150 onward,
        // only one empty street separates the runs.
        if (GameContext.Current.gameDuration < 30)
        {
            obstacleInterval = 2;
            objstacleDuration = 4;
        }
        else if (GameContext.Current.gameDuration < 60)
        {
            obstacleInterval = 2;
            objstacleDuration = 5;
        }
        else if (GameContext.Current.gameDuration < 90)
        {
            obstacleInterval = 2;
            objstacleDuration = 6;
        }
        else if (GameContext.Current.gameDuration < 120)
        {
            obstacleInterval = 2;
            objstacleDuration = 7;
        }
        else if (GameContext.Current.gameDuration < 150)
        {
            obstacleInterval = 2;
            objstacleDuration = 8;
        }
        else
        {
            obstacleInterval = 1;
            objstacleDuration = 8;
        }
    }
    
    StreetTemplate GetRandomObstacle(StreetType streetType)
    {
        // Below 60, only level 1 templates are used. Below 120, 40% of streets get level 2. After
        // that, the split is 20% level 3, 30% level 2 and 50% level 1; for example, a roll of 35
        // picks level 2.
        if (GameContext.Current.gameDuration < 60)
        {
            return GetLevel1Template();
        }
        else if (GameContext.Current.gameDuration < 120)
        {
            int level = UnityEngine.Random.Range(0, 100);
            if (level < 40)
            {
                return GetLevel2Template();
            }
            else
            {
                return GetLevel1Template();
            }
        }
        else
        {
            int level = UnityEngine.Random.Range(0, 100);
            if (level < 20)
            {
                return GetLevel3Template();
            }
            else if (level < 50)
            {
                return GetLevel2Template();
            }
            else
            {
                return GetLevel1Template();
            }
        }
    }
    
    StreetTemplate GetRandomAccelerator(StreetType streetType)
    {
        int length = StreetTemplateArray.accelerators.Length;
        // The integer Range excludes its maximum, so rnd is a valid index whenever the array is
        // non-empty. The same holds for the level pickers below.
        int rnd = UnityEngine.Random.Range(0, length);
        return StreetTemplateArray.accelerators[rnd];
    }
    
    StreetTemplate GetLevel1Template()
    {
        int length = StreetTemplateArray.templatesLevel1.Length;
        int rnd = UnityEngine.Random.Range(0, length);
        return StreetTemplateArray.templatesLevel1[rnd];
    }
    
     StreetTemplate GetLevel2Template()
    {
        int length = StreetTemplateArray.templatesLevel2.Length;
        int rnd = UnityEngine.Random.Range(0, length);
        return StreetTemplateArray.templatesLevel2[rnd];
    }
    
     StreetTemplate GetLevel3Template()
    {
        int length = StreetTemplateArray.templatesLevel3.Length;
        int rnd = UnityEngine.Random.Range(0, length);
        
        return StreetTemplateArray.templatesLevel3[rnd];
    }
    #endregion
}
