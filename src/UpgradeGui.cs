/*
 * Lays out the upgrade screen's quads once on awake. Each quad gets the shared scale and is
 * centred horizontally, except the back button. The header hangs below UpperLimit, and the title
 * and back button are placed from it. The content boxes stack beneath the second summary header,
 * and the upgrade and buy buttons are placed relative to that header and the last box.
 */
using UnityEngine;

public class UpgradeGui : BaseGui 
{
	public GUIQuadObj		menuHeader;
	public GUIQuadObj		menuTitle;
	public GUIQuadObj		menuBackButton;
	
	public GUIQuadObj		summaryHeader2;
	public GUIQuadObj[]	summaryContent;	
	public GUIQuadObj		menuUpgrade;
	public GUIQuadObj		menuBuy;
	
	protected override void CustomAwake() 
	{	
		base.CustomAwake();
		
		menuHeader.mScale			= ScaleVector;
		menuHeader.mLocation		= new Vector2( Screen.width * 0.5f, UpperLimit + menuHeader.mHeight * 0.5f * Scale);
		
		menuTitle.mScale			= ScaleVector;
		menuTitle.mLocation			= menuHeader.mLocation + new Vector2( -8, 2 ) * Scale;
		
		menuBackButton.mScale		= ScaleVector;
		menuBackButton.mLocation	= new Vector2(48*Scale, menuHeader.mLocation.y);	
		
		summaryHeader2.mScale 		= ScaleVector;
		summaryHeader2.mLocation	= new Vector2( Screen.width * 0.5f, (212 + summaryHeader2.mHeight * 0.5f) * Scale);		
		
		// summaryContent must hold at least one element, because index 0 and the last index are
		// read without a length check.
		summaryContent[0].mScale 	= ScaleVector;
		summaryContent[0].mLocation = new Vector2( Screen.width * 0.5f, summaryHeader2.mLocation.y + summaryHeader2.mHeight*0.5f*Scale + summaryContent[0].mHeight*0.5f*Scale);		
		
		// Each box's centre sits half the previous box's scaled height plus half its own below the
		// previous centre, so the boxes meet edge to edge. For example, heights 40 then 20 at
		// Scale 1 put the centres 30 apart.
		for (int i = 1; i < summaryContent.Length; i++)
		{
			summaryContent[i].mScale 	= ScaleVector;
			summaryContent[i].mLocation = new Vector2( Screen.width * 0.5f, summaryContent[i-1].mLocation.y + summaryContent[i-1].mHeight*0.5f*Scale + summaryContent[i].mHeight*0.5f*Scale);					
		}
				
		menuUpgrade.mScale			= ScaleVector;
		menuUpgrade.mLocation       = new Vector2( Screen.width * 0.5f, summaryHeader2.mLocation.y + 150*Scale);
		
		
		GUIQuadObj lastContentBox 	= summaryContent[summaryContent.Length-1];		
		
		menuBuy.mScale				= ScaleVector;
		menuBuy.mLocation			= new Vector2( Screen.width * 0.5f, lastContentBox.mLocation.y + 24*Scale);
	}			
}
