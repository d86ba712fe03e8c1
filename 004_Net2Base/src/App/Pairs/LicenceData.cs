namespace App.Pairs
{
    /// <summary>
    /// What the licence server returns for TestMe and GetCustomerInfo; no member of it is read here.
    /// </summary>
    public class CustomerInfo
    {
    }

    /// <summary>
    /// What the licence server returns for GetTemporaryLicence; no member of it is read here.
    /// </summary>
    public class TemporaryLicence
    {
    }
}
