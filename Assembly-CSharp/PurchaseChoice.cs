// C#
using UnityEngine;

[System.Serializable]
public class PurchaseChoice : MonoBehaviour 
{
	[System.NonSerialized]
	public static int chosenPurchase;
	
    /// <summary>
    /// Every instance returns the same static chosenPurchase, so the value is shared across the
    /// scene.
    /// </summary>
    public virtual int whatNo ()
    {
        return chosenPurchase;
    }
}
