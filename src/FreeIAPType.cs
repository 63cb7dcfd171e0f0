/// <summary>
/// The kind of a free store offer.
/// </summary>
public enum FreeIAPType
{
	NONE,
	FACEBOOK_LIKE,
	YOU_TUBE,
	TWITTER,
	RATEUS,
	WATCHVIDEO,
	OFFERWALL,
	EARN_NOW
}
