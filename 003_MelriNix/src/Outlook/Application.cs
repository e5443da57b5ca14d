namespace Outlook
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM interfaces bound by GUID, as AddressEntry; only the members MiddleTire calls are declared.
    /// </summary>
    [Guid("00063001-0000-0000-C000-000000000046"), TypeIdentifier]
    [ComImport]
    public interface Application
    {
        [DispId(0x2111)]
        NameSpace GetNamespace([In, MarshalAs(UnmanagedType.BStr)] string Type);
    }

    [Guid("00063002-0000-0000-C000-000000000046"), TypeIdentifier]
    [ComImport]
    public interface NameSpace
    {
        NameSpace Session { [DispId(0xF053)] get; }
        Recipient CurrentUser { [DispId(0x2100)] get; }
    }

    [Guid("00063045-0000-0000-C000-000000000046"), TypeIdentifier]
    [ComImport]
    public interface Recipient
    {
        AddressEntry AddressEntry { [DispId(0x79)] get; }
    }
}
