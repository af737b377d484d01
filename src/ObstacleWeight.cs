/*
 * Pairs an obstacle type with a weight that only the constructor sets.
 */
using UnityEngine;

public struct ObstacleWeight {		
	public ObstacleWeight(ObstacleType type, int weight) : this() {		
		Type = type;
		Weight = weight;
	}
	private ObstacleType Type {
		get;
		set;
	}
	private int Weight {
		get;
		set;
	}
}
