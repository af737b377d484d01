/*
 * Draws the upgrade screen's title, details and status texts. They are positioned against the
 * second summary header of the first UpgradeGui found in the scene. Each update refreshes the
 * status line with the current full-version flag.
 */
using UnityEngine;

public class UpgradeText : BaseGui 
{
	private UpgradeGui gui;
	
	public GUITextObj 	TitleText;
	public GUITextObj 	DetailsText;
	public GUITextObj 	UpgradedText;
	
	protected override void CustomStart()
	{	
		// Text positions below read summaryHeader2's location, so UpgradeGui's layout must already
		// have been computed when this runs.
		gui = Object.FindSceneObjectsOfType(typeof( UpgradeGui ))[0] as UpgradeGui;
		
		// Each text object is taken from the GUI manager's text manager on this object's layer,
		// then formatted, enabled and positioned.
		TitleText				= guiManager.ptrTextMgr.GetGUIText(gameObject.layer);
		TitleText.SetFormat(	GetFont(0), TextAlignment.Center, TextAnchor.MiddleCenter, 0, 0 );		
		TitleText.TextMaterial 	= null;	
		TitleText.Enabled 		= true;		
		TitleText.Location 		= new Vector2( gui.summaryHeader2.mLocation.x, gui.summaryHeader2.mLocation.y - 20*Scale);
		TitleText.Text 			= "thank you";
		
		
		DetailsText				= guiManager.ptrTextMgr.GetGUIText(gameObject.layer);
		DetailsText.SetFormat(	GetFont(1), TextAlignment.Center, TextAnchor.UpperCenter, 3, 0 );						
		DetailsText.TextMaterial = null;	
		DetailsText.Enabled 	= true;		
		DetailsText.Location 	= new Vector2( Screen.width * 0.5f, gui.summaryHeader2.mLocation.y + 300*Scale);		
		DetailsText.Text 		= "In addition to an add-free experience,\nyou will get a 50% bonus to all scores,\nas a special thank you for your support.";		
				
		UpgradedText			= guiManager.ptrTextMgr.GetGUIText(gameObject.layer);
		UpgradedText.SetFormat(	GetFont(1), TextAlignment.Center, TextAnchor.UpperCenter, 3, 0 );						
		UpgradedText.TextMaterial = null;	
		UpgradedText.Enabled 	= true;		
		UpgradedText.Location 	= new Vector2( Screen.width * 0.5f, gui.summaryHeader2.mLocation.y + 500*Scale);		
	}
	
	protected override void CustomUpdate() 
	{	
		base.CustomUpdate();

		// This is rewritten on every update, so the label follows changes to
		// GameSettings.IsFullVersion without a separate refresh step.
		UpgradedText.Text		= string.Format("Is Full Version: {0}", GameSettings.IsFullVersion) ;
	}	
}
