// Stand-in for the Unibill plug-in's PurchasableItem: one product of the inventory.
public class PurchasableItem
{
	public string Id { get; private set; }
	public string name { get; private set; }

	public PurchasableItem(string id, string name)
	{
		Id = id;
		this.name = name;
	}
}
