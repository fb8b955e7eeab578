using System.Security.Cryptography;
using System;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
	// Summary:
	//     Specifies the type of Outlook item.
	[TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.OlItemType")]
	public enum OlItemType
	{	
		// Summary:
		//     Contact item.
		olContactItem = 2,
		
		// Summary:
		//     Distribution list item.
		olDistributionListItem = 7,
		
        // Summary:
        //     Journal item.
        olJournalItem = 4,
        
        // Summary:
		//     Mail item.
		olMailItem = 0,
		
		// Summary:
		//     Note item.
		olNoteItem = 5,
		
		// Summary:
		//     Post Item
		olPostItem = 6,

		// Summary:
		//     Appointment item.
		olAppointmentItem = 1,
		
		// Summary:
		//     Task item.
		olTaskItem = 3,
	}

    //
    // Summary:
    //     Represents an Outlook email message.
    [ComImport, TypeIdentifier, Guid("00063034-0000-0000-C000-000000000046")]
    public interface _MailItem
    {
        // Summary:
        //     Displays an e-mail message.
        //
        // Parameters:
        //   Modal:
        //     If set to True the item is opened as a modal dialog box.
        [DispId(61606)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Display([Optional, MarshalAs(UnmanagedType.Struct), In] object Modal);

        // Summary:
        //     Gets or sets a string consisting of multiple display names, aliases or SMTP
        //     e-mail addresses for the To recipients of the item. To add recipients to the
        //     Recipients collection, use the Add method.
        
        [DispId(3588)]
        string To
        {
            [DispId(3588)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(3588)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
