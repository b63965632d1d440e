/*
 * Inspector settings for in-app purchases: switches, product and offer name and SKU arrays, and a
 * Google Play key.
 */
using UnityEngine;

public class StationEngineIAPConfiguration : MonoBehaviour {

	[Header("IAPs")]
	public bool enableIAP = true;
	public bool debugIAP = false;
	public string[] nameIAP;
	public string[] skuIAP;
	public string pubKeyGooglePlay = string.Empty;
	[Header("Offer IAPs")]
	public string[] offerName;
	public string[] offerSku;

}
