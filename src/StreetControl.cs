/*
 * Places one street segment and fills it from its template. If the template is empty and at least
 * 5 seconds have passed since the last powerup, it adds one powerup box instead. Init needs Awake
 * to have run first, because both use myTransform and the shared collectible offsets.
 */
using UnityEngine;

public class StreetControl : MonoBehaviour {
	private StreetInformation _information;

	public StreetInformation Information {
		get {
			return _information;
		}
	}

	private Transform myTransform;
	public Transform MyTransform {
		get {
			return myTransform;
		}
	}

	//	Position for the 4 collectible snakes on each street
	private static Vector3[] COLLECTIBLE_POSITION = null;
	
	private Transform[] collectibleTransforms = new Transform[4];

	private const float POWERUP_INTERVAL = 5f;

	void Awake () {
		myTransform = transform;
		// The offsets are static, so only the first Awake fills them and every street shares the
		// same four.
		if (COLLECTIBLE_POSITION==null) {
			COLLECTIBLE_POSITION = new Vector3[4];
			COLLECTIBLE_POSITION[0] = new Vector3(-1,0,-1.5f);
			COLLECTIBLE_POSITION[1] = new Vector3( 1,0,-1.5f);
			COLLECTIBLE_POSITION[2] = new Vector3(-1,0, 1.5f);
			COLLECTIBLE_POSITION[3] = new Vector3( 1,0, 1.5f);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void Init () {
	}

	public void Init (StreetInformation currentStreetInformation, Vector3 position) {
		_information = currentStreetInformation;
		myTransform.position = position;
		if (_information.Template.items != null && _information.Template.items.Length > 0) {
			for (int i=0; i<_information.Template.items.Length; i++) {
				AddObstacle(_information.Template.items[i]);
			}		
		} else if (GameContext.Current.timeSincePowerup >= POWERUP_INTERVAL) {
			GameContext.Current.timeSincePowerup = 0;
			AddObstacle (ObstacleType.PowerupBox, new Vector3 (RandomPosX(), 0, 0));
		}
	}

	private void AddObstacle(StreetTemplateItem templateItem) {
		// PosX is a lane step and PosY a row step, so PosX -1 and PosY 2 give (-5.5125, 0, 21).
		Vector3 localPosition = new Vector3(templateItem.PosX * GameSettings.LANE1_CENTER, 0f, 33*1f - templateItem.PosY*6);
		AddObstacle(templateItem.Obstacle, localPosition);
	}

	private void AddObstacle (ObstacleType obstacleType, Vector3 localPosition) {
		if (obstacleType == ObstacleType.Collectible) {			
			// Collectibles take four items from the cache, placed in world space around the point
			// and not parented. A later collectible item overwrites this array.
			for (int i=0; i<4; i++) {
				collectibleTransforms[i] = GameContext.Current.CollectibleCache.GetFirstItem();	
				collectibleTransforms[i].position = myTransform.TransformPoint(localPosition + COLLECTIBLE_POSITION[i]);
			}			
		} else {
			Transform Obstaculo;
			// The obstacle type's enum value is used as the prefab index in ObstaclesCache.
			Obstaculo = GameContext.Current.ObstaclesCache.GetObject((int) obstacleType);
			Obstaculo.parent = myTransform;
			Obstaculo.localPosition = localPosition;
		}
	}

	public Vector2 GetScreenPosition(Camera camera) {
		return camera.WorldToScreenPoint(myTransform.position);
	}

	private float RandomPosX() {
		// The integer Range excludes its maximum, so rnd is -1, 0 or 1, giving x = -6, 0 or 6.
		int rnd = Random.Range (-1, 2);
		return rnd * 6.0f;
	}
}
