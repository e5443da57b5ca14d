/*
 * COM interface for an address entry, matched by type identity; it declares only a readable and
 * writable Name string marshalled as BSTR.
 */
namespace Outlook
{
    using Microsoft.Win32;
    using System;
    using System.Runtime.InteropServices;

    [Guid("0006304B-0000-0000-C000-000000000046"), TypeIdentifier]
    [ComImport]
    public interface AddressEntry
    {
        string Name { [DispId(0x3001)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x3001)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}
