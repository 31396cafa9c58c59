/*
 * Stores an object on the Windows Forms clipboard under a format named after its runtime type's
 * full name. It reads data back by the full name of a requested type and returns null when that
 * format is absent, so the storing and reading sides must use the same type.
 */
using System;

namespace RenbeTra.Automation.Helper
{
	/// <summary>
	/// Summary description for ClipboardHelper.
	/// </summary>
	public class ClipboardHelper
	{
		public static void CopyToClipboard(object obj)
		{
			System.Windows.Forms.DataFormats.Format format = System.Windows.Forms.DataFormats.GetFormat(obj.GetType().FullName);
			System.Windows.Forms.IDataObject o = new System.Windows.Forms.DataObject();
			o.SetData(format.Name, false, obj);
			// Passing false means the data isn't kept on the clipboard after the application
			// exits.
			System.Windows.Forms.Clipboard.SetDataObject(o, false);
		}

		public static object GetFromClipboard(System.Type type)
		{
			System.Windows.Forms.IDataObject o = System.Windows.Forms.Clipboard.GetDataObject();
			string format = type.FullName;
			if (o.GetDataPresent(format))
			{
				return o.GetData(format);
			}
			else
			{
				return null;
			}
		}

	}
}
