using System.CodeDom.Compiler;
using System.ServiceModel;

namespace App.Pairs
{
    [ServiceContract(Namespace = "http://www.thetempuri.org/", ConfigurationName = "SoapLicenceHandler.SoapLicenceHandlerSoap")]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public interface ISoapLicenceHandler
    {
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://www.thetempuri.org/TestMe", ReplyAction = "*")]
        CustomerInfo TestMe();

        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://www.thetempuri.org/GetCustomerInfo", ReplyAction = "*")]
        CustomerInfo GetCustomerInfo(long customerId);

        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://www.thetempuri.org/UpdateCustomer", ReplyAction = "*")]
        bool UpdateCustomer(long customerId, string name, string contact, string address, string city, string postcode, string phone, string email);

        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://www.thetempuri.org/GetTemporaryLicence", ReplyAction = "*")]
        TemporaryLicence GetTemporaryLicence(string serialNumber, string siteName, string machineId);

        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://www.thetempuri.org/GetFinalLicence", ReplyAction = "*")]
        string GetFinalLicence(long customerId, string serialNumber, string machineId);
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(Namespace = "http://www.thetempuri.org/", ConfigurationName = "SoapLicenceHandler.SoapLicenceHandlerSoap12")]
    public interface ISoapLicenceHandler12
    {
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://www.thetempuri.org/TestMe", ReplyAction = "*")]
        CustomerInfo TestMe();

        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://www.thetempuri.org/GetCustomerInfo", ReplyAction = "*")]
        CustomerInfo GetCustomerInfo(long customerId);

        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://www.thetempuri.org/UpdateCustomer", ReplyAction = "*")]
        bool UpdateCustomer(long customerId, string name, string contact, string address, string city, string postcode, string phone, string email);

        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://www.thetempuri.org/GetTemporaryLicence", ReplyAction = "*")]
        TemporaryLicence GetTemporaryLicence(string serialNumber, string siteName, string machineId);

        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://www.thetempuri.org/GetFinalLicence", ReplyAction = "*")]
        string GetFinalLicence(long customerId, string serialNumber, string machineId);
    }
}
