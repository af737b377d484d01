// Be careful not to mutate any object with this class
// because it is shared!

public class StreetTemplate
{
	public StreetTemplateItem[] items;
	
	/// <summary>
	/// The array is stored as given, so callers must not change it afterwards.
	/// </summary>
	public StreetTemplate(params StreetTemplateItem[] templateItems)
	{
		items = templateItems;
	}
}
