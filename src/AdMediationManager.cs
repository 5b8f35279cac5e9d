using UnityEngine;
public class AdMediationManager : MonoBehaviour
{
    /// <summary>
    /// Unity serializes this public field, so Inspector values replace this default.
    /// </summary>
    public string adId = string.Empty;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void ShowMediationTestSuit()
    {
        GoogleMobileAdsMediationTestSuite.Api.MediationTestSuite.Show(adId);
    }
}
