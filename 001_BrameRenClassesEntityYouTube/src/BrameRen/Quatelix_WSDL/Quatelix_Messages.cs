namespace BrameRen.Quatelix_WSDL
{
    // Message contracts that quatelix_pathfinder_614_vldSoap names; they carry no members.
    public class IsValid_ExternalClientRequest { }
    public class IsValid_ExternalClientResponse { }
    public class IsValid_ExternalClient_1Request { }
    public class IsValid_ExternalClient_1Response { }
    public class IsValid_ExternalClient_FreeRequest { }
    public class IsValid_ExternalClient_FreeResponse { }
}
