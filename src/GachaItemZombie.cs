using SecureData;

/// <summary>
/// A zombie won in the gacha: it becomes the player's; one already owned is a duplicate.
/// </summary>
public class GachaItemZombie : GachaItemBase
{
	Zombie PlayerZombie
	{
		get { return GameManager.Instance.PlayerProfile.Inventory.ZombieMgr.GetZombieByKey(GachaItemID.Trim()); }
	}

	public override bool CheckIfThisItemAlreadyExists()
	{
		return PlayerZombie.IsPurchased;
	}

	public override void UseThisGachaItem()
	{
		Zombie l_zombie = PlayerZombie;
		l_zombie.IsLocked = false;
		l_zombie.IsPurchased = true;
	}
}
