/*
 * Describes one template obstacle by its type, lane step PosX and row step PosY.
 */
using UnityEngine;

public class StreetTemplateItem {
	public int PosX;
	public int PosY;
	public ObstacleType Obstacle;

	public StreetTemplateItem(ObstacleType obstacle, int posX, int posY) {
		Obstacle = obstacle;
		PosX = posX;
		PosY = posY;
	}
}
