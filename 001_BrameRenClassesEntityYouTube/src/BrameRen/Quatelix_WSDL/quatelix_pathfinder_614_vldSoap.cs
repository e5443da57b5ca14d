namespace BrameRen.Quatelix_WSDL {
    using System;
    using System.CodeDom.Compiler;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Quatelix_WSDL.quatelix_pathfinder_614_vldSoap")]
    public interface quatelix_pathfinder_614_vldSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IsValid_Client", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool IsValid_Client();

        // CODEGEN: Generating message contract since the operation IsValid_ExternalClient is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IsValid_ExternalClient", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        IsValid_ExternalClientResponse IsValid_ExternalClient(IsValid_ExternalClientRequest request);
        
        // CODEGEN: Generating message contract since the operation IsValid_ExternalClient_1 is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IsValid_ExternalClient_1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        IsValid_ExternalClient_1Response IsValid_ExternalClient_1(IsValid_ExternalClient_1Request request);
        
        // CODEGEN: Generating message contract since the operation IsValid_ExternalClient_Free is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IsValid_ExternalClient_Free", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        IsValid_ExternalClient_FreeResponse IsValid_ExternalClient_Free(IsValid_ExternalClient_FreeRequest request);
    }
}
