// Stand-in for the maker's IAP plug-in namespace (RG.IAP): IAPStateController imports it but uses nothing from it.
namespace RG.IAP
{
    /// <summary>Keeps the namespace in existence; the game calls nothing here.</summary>
    internal static class IAPPlugin
    {
    }
}
