using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace DralaTia
{
	/// <summary>
	/// Stores display text and the positions of links inside it. Text is written as an attribute
	/// and each link as a child "Hyperlink" element.
	/// </summary>
	public class HyperlinkListBoxItem : IXmlSerializable
	{
		/// <summary>
		/// The text to display.
		/// </summary>
		public string Text {get; set;}

		/// <summary>
		/// A list of hyperlinks embedded in the text.
		/// </summary>
		public List<HyperlinkInfo> Hyperlinks {get; set;}

		/// <summary>
		/// Describes a hyperlink embedded in the text.
		/// </summary>
		public class HyperlinkInfo : IXmlSerializable
		{
			/// <summary>
			/// The start of the hyperlink text.
			/// </summary>
			public int HyperlinkPosition {get; set;}
			/// <summary>
			/// The length of the hyperlink text.
			/// </summary>
			public int HyperlinkLength {get; set;}
			/// <summary>
			/// The address contained in the hyperlink.
			/// </summary>
			public Uri HyperlinkAddress {get; set;}
			/// <summary>
			/// Class constructor for this <see cref="HyperlinkInfo"/>.
			/// </summary>
			public HyperlinkInfo(){}

			/// <summary>
			/// Class constructor for this <see cref="HyperlinkInfo"/>.
			/// </summary>
			/// <param name="position">Start position of the lefthand edge of the hyperlink</param>
			/// <param name="length">Length of the hyperlink</param>
			/// <param name="address">Address that the hyperlink points to</param>
			public HyperlinkInfo(int position, int length, Uri address)
			{
				HyperlinkPosition = position;
				HyperlinkLength = length;
				HyperlinkAddress = address;
			}

			#region IXmlSerializable Members
			public XmlSchema GetSchema() { return null; }

			public void ReadXml(XmlReader reader)
			{
				HyperlinkPosition = XmlConvert.ToInt32(reader.GetAttribute("HyperlinkPosition"));
				HyperlinkLength = XmlConvert.ToInt32(reader.GetAttribute("HyperlinkLength"));
				Uri uri;
				// EncodeName on write and DecodeName here must stay paired, or addresses with
				// reserved characters will not round-trip.
				string temp = XmlConvert.DecodeName(reader.GetAttribute("HyperlinkAddress"));
				// If the address is not absolute, TryCreate sets uri to null, so HyperlinkAddress
				// becomes null and no exception is thrown.
				Uri.TryCreate(temp, UriKind.Absolute, out uri);
				HyperlinkAddress = uri;
				// WriteXml writes only attributes, so the element is empty and this single call
				// moves past all of it.
				reader.ReadStartElement();
			}

			public void WriteXml(XmlWriter writer)
			{
				writer.WriteAttributeString("HyperlinkPosition",XmlConvert.ToString(HyperlinkPosition));
				writer.WriteAttributeString("HyperlinkLength",XmlConvert.ToString(HyperlinkLength));
				writer.WriteAttributeString("HyperlinkAddress",XmlConvert.EncodeName(HyperlinkAddress.AbsoluteUri));
			}
			#endregion
		}

		/// <summary>
		/// Class constructor for this <see cref="HyperlinkListBoxItem"/>.
		/// </summary>
		public HyperlinkListBoxItem()
		{

		}

		/// <summary>
		/// Class constructor for this <see cref="HyperlinkListBoxItem"/>.
		/// </summary>
		/// <param name="text">Text to display in the control</param>
		/// <param name="hyperLinks">Hyperlinks contained in the text to display separated from the Text in this constructor
		/// for convenience.</param>
		public HyperlinkListBoxItem(string text, HyperlinkInfo[] hyperLinks)
		{
			this.Text = text;
			this.Hyperlinks = new List<HyperlinkInfo>();
			// The caller's array is copied into a new list, so later changes to the array do not
			// reach this item. A null array throws here.
			foreach(HyperlinkInfo hli in hyperLinks)
				this.Hyperlinks.Add(hli);
		}

		#region IXmlSerializable Members
		/// <summary>
		/// Method to satisfy the IXmlSerializable interface, has no functionality.
		/// </summary>
		public XmlSchema GetSchema() { return null; }

		/// <summary>
		/// The method to read the object's data from an XML stream.
		/// </summary>
		public void ReadXml(XmlReader reader)
		{
			this.Text = XmlConvert.DecodeName(reader.GetAttribute("Text"));

			// This must be read before ReadStartElement moves the reader on. An empty element has
			// no end tag, so ReadEndElement would fail on it.
			bool _wasEmpty = reader.IsEmptyElement;
			
			reader.ReadStartElement();
			if (_wasEmpty) return;
			// Reads children up to this item's end tag. Child elements with other names are
			// skipped.
			while (reader.NodeType != XmlNodeType.EndElement && !reader.EOF)
			{
				if (reader.LocalName == "Hyperlink")
				{
					// When no Hyperlink child is present, Hyperlinks keeps whatever value it had,
					// which is null after the default constructor.
					if (this.Hyperlinks == null)
						this.Hyperlinks = new List<HyperlinkInfo>();

					HyperlinkInfo item = new HyperlinkInfo();
					item.ReadXml(reader);
					this.Hyperlinks.Add(item);
				}
				else
					reader.Skip();
			}

			reader.ReadEndElement();

		}

		/// <summary>
		/// The method to write the object's data to an XML stream
		/// </summary>
		public void WriteXml(XmlWriter writer)
		{
			writer.WriteAttributeString("Text",XmlConvert.EncodeName(Text));
			// With null Hyperlinks only the Text attribute is written, and reading it back leaves
			// Hyperlinks null.
			if (this.Hyperlinks == null) return;
			foreach(HyperlinkInfo hyper in this.Hyperlinks)
			{
				writer.WriteStartElement("Hyperlink");
				hyper.WriteXml(writer);
				writer.WriteEndElement();
			}
		}
		#endregion
	}
}

namespace DralaTia
{
	/// <summary>
	/// A Combobox item that houses a Uri, and an icon representing the Uri.
	/// </summary>
	[Serializable]
	public class URLComboItem : IXmlSerializable
	{
		private Uri _url;
		private Icon _icon;

		[DllImport("user32")]
		public static extern int DestroyIcon(IntPtr hIcon);

		/// <summary>
		/// Class constructor for this <see cref="URLComboItem"/>. 
		/// </summary>
		public URLComboItem()
		{
		}

		/// <summary>
		/// Class constructor for this <see cref="URLComboItem"/>. 
		/// </summary>
		public URLComboItem(Uri url, Icon icon) : base()
		{
			this._url = url;
			this._icon = icon;
		}

		public Uri Url
		{
			get { return this._url; }
			set { this._url = value; }
		}
		public Icon Icon
		{
			get { return this._icon; }
			set { this._icon = value; }
		}
		/// <summary>
		/// returns the absolute Url
		/// </summary>
		public override string ToString()
		{
			// ComboBox uses this string as the item's text.
			return this._url.AbsoluteUri;
		}

		public XmlSchema GetSchema() { return null; }

		public void WriteXml(XmlWriter writer)
		{
			if (this._url != null)
			{
				writer.WriteAttributeString("URL", XmlConvert.EncodeName(this._url.AbsoluteUri));
			}
			// The icon is saved as PNG, then Base64, then EncodeName. ReadXml undoes these steps
			// in reverse order. An item added before any icon was set has none to save.
			if (_icon != null)
			{
				using (Bitmap temp = _icon.ToBitmap())
				using (MemoryStream ms = new MemoryStream())
				{
					temp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
					string strImage = Convert.ToBase64String(ms.ToArray());
					writer.WriteAttributeString("Icon", XmlConvert.EncodeName(strImage));
				}
			}
		}

		public void ReadXml(XmlReader reader)
		{
			reader.MoveToContent();
			// If the stored URL is not absolute, TryCreate leaves _url null.
			Uri.TryCreate(XmlConvert.DecodeName(reader.GetAttribute("URL")), UriKind.Absolute, out this._url);

			// An item saved without an icon has no Icon attribute.
			string icon = reader.GetAttribute("Icon");
			if (icon != null)
			{
				byte[] buffer = System.Convert.FromBase64String(XmlConvert.DecodeName(icon));
				using (MemoryStream ms = new MemoryStream(buffer))
				{
					using (Bitmap temp = new Bitmap(ms))
					{
						IntPtr iconPtr = temp.GetHicon();
						// GetHicon creates an unmanaged handle that the caller owns. The clone is a
						// managed copy, so the handle can be destroyed on the next line.
						this._icon = (Icon)Icon.FromHandle(iconPtr).Clone();
						DestroyIcon(iconPtr);
					}
				}
			}
			bool isEmpty = reader.IsEmptyElement;
			reader.ReadStartElement();
			if (!isEmpty)
				reader.ReadEndElement();
		}
	}
}

namespace DralaTia
{
	/// <summary>
	/// Internal class the URLComboBox uses to handle icons in the displayed text.
	/// </summary>
	internal class URLComboTextBox : NativeWindow
	{
		//window messages
		private const int EC_LEFTMARGIN = 0x0001;
		private const int EC_RIGHTMARGIN = 0x0002;
		private const int WM_PAINT = 0x000F;
		private const int WM_SETCURSOR = 0x0020;
		private const int WM_LBUTTONDOWN = 0x0201;
		private const int WM_KEYDOWN = 0x0100;
		private const int WM_KEYUP = 0x0101;
		private const int WM_CHAR = 0x0102;
		private const int WM_GETTEXTLENGTH = 0x000E;
		private const int WM_GETTEXT = 0x000D;
		private const int EM_SETMARGINS = 0x00D3;

		private URLComboBox _owner;
		private System.Drawing.Icon _iconToDraw = null;
		ComboBoxInfo cbxinfo = new ComboBoxInfo();
		private Bitmap _defaultImage;

		public Bitmap DefaultImage
		{
			get { return this._defaultImage; }
			set { this._defaultImage = value; }
		}
		public Icon Icon
		{
			get { return this._iconToDraw; }
			set { this._iconToDraw = value; }
		}

		/// <summary>
		/// Attaches this window to the combo's edit child. Any earlier handle is released first,
		/// because a NativeWindow listens to only one window.
		/// </summary>
		public void AssignTextBoxHandle(URLComboBox owner)
		{
			this._owner = owner;
			// GetComboBoxInfo requires cbSize to be set before the call.
			cbxinfo.cbSize = Marshal.SizeOf(cbxinfo);
			UnManagedMethods.GetComboBoxInfo(this._owner.Handle, ref cbxinfo);

			if(!this.Handle.Equals(IntPtr.Zero))
				ReleaseHandle();
			
			AssignHandle(cbxinfo.hwndEdit);
		}

		public void DrawImage()
		{
			// A selected item's icon replaces the current icon. With no selection, the last icon
			// is kept.
			if (this._owner.SelectedIndex != -1)
			{
				this._iconToDraw = (this._owner.SelectedItem as URLComboItem).Icon;
			}
			if (this._iconToDraw != null)
			{
				Graphics grfx = Graphics.FromHwnd(this.Handle);
				// The icon is drawn at 0,0. OnHandleCreated sets a 21-pixel left margin on the
				// edit so the text starts to the right of it.
				using (Bitmap temp = this._iconToDraw.ToBitmap())
					grfx.DrawImage(temp, 0, 0);
				grfx.Flush();
				grfx.Dispose();
			}
		}

		/// <summary>
		/// Each of these messages can repaint the edit. The edit handles the message first and the
		/// icon is drawn afterward, so the repaint cannot cover it.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				case WM_PAINT:
					base.WndProc(ref m);
					DrawImage();
					break;
				case WM_LBUTTONDOWN:
					base.WndProc(ref m);
					DrawImage();
					break;
				case WM_KEYDOWN:
					base.WndProc(ref m);
					DrawImage();
					break;
				case WM_KEYUP:
					base.WndProc(ref m);
					DrawImage();
					break;
				case WM_CHAR:
					base.WndProc(ref m);
					DrawImage();
					break;
				case WM_GETTEXTLENGTH:
					base.WndProc(ref m);
					DrawImage();
					break;
				case WM_GETTEXT:
					base.WndProc(ref m);
					DrawImage();
					break;
				default:
					base.WndProc(ref m);
					break;
			}
		}
	}


	/// <summary>
	/// A combobox control that remembers URLs and their corresponding Icons.
	/// Holds URLComboItems.
	/// </summary>
	public class URLComboBox : ComboBox
	{
		private URLComboTextBox _textBox = new URLComboTextBox();
		/// <summary>
		/// Passed to SHAutoComplete only in OnHandleCreated, so a change takes effect only once the
		/// handle is created again.
		/// </summary>
		private AutoCompleteFlags _flags = AutoCompleteFlags.FileSystem | AutoCompleteFlags.URLHistory | AutoCompleteFlags.URLMRU;
		// Used for drawing the icon and url in the dropdown
		private const int _iconSize = 16;
		private const int _iconOffset = 0;
		private const int _textOffset = 5;

		/// <summary>
		/// Class constructor for this <see cref="URLComboBox"/>.
		/// </summary>
		public URLComboBox()
			: base()
		{
			// DrawItem fires only when owner drawing is on.
			this.DrawMode = DrawMode.OwnerDrawFixed;
			InitializeComponent();
		}
		private void TraceIgnoredError(Exception e)
		{
			System.Diagnostics.Trace.WriteLine(e.Message);
			System.Diagnostics.Trace.WriteLine(e.StackTrace);
		}
		/// <summary>
		/// Gets or sets the auto complete flags for this object.
		/// </summary>
		[System.ComponentModel.Description("Gets or sets the auto complete flags")]
		public AutoCompleteFlags Flags 
		{
			get { return this._flags; }
			set { this._flags = value; }
		}
		/// <summary>
		/// Gets or sets the current Icon for this object.
		/// </summary>
		[System.ComponentModel.Description("Gets or sets the current icon")]
		public Icon CurrentIcon 
		{
			get { return this._textBox.Icon; }
			set 
			{ 
				this._textBox.Icon = value;
				if(this.Text.Length > 0)
				{
					// Throws UriFormatException if Text is not an absolute URI. Uri's == compares
					// values, not references.
					Uri url = new Uri(this.Text);
					foreach (URLComboItem item in Items)
					{
						if (item.Url == url)
						{
							item.Icon = value;
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// The onvalidation event override that handles checking for a varied
		/// forms of the current text.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnValidated(EventArgs e)
		{
			if (this.DesignMode) return;
			if (this.Text.Length > 0)
			{
				// An address with its own scheme, such as https://, and a file path keep their form.
				if (!this.Text.Contains("://") && !Path.IsPathRooted(this.Text))
				{
					this.Text = "http://" + this.Text;
				}
				// If the text is not a valid URI, the exception is swallowed and the list is left
				// unchanged.
				try
				{
					Uri url = new Uri(this.Text);
					// A matching entry is removed and then reinserted at index 0, which moves it
					// to the top. The break is required because the collection cannot change
					// during foreach.
					foreach (URLComboItem item in Items)
					{
						if (item.Url == url)
						{
							Items.Remove(item);
							break;
						}
					}
					URLComboItem newItem = new URLComboItem(url, this._textBox.Icon);
					Items.Insert(0, newItem);
					// Keeps the list at MaxDropDownItems by dropping the last, oldest entry. For
					// example, with a limit of 8, the ninth insert removes the entry at index 8.
					if (Items.Count > MaxDropDownItems)
					{
						Items.RemoveAt(Items.Count - 1);
					}
					this.SelectedItem = newItem;
				}
				catch { }
			}
			base.OnValidated(e);
		}
		/// <summary>
		/// The onhandlecreated event override that configures the internal text box.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (this.DesignMode) return;

			ComboBoxInfo info = new ComboBoxInfo();
			info.cbSize = Marshal.SizeOf(info);
			
			// The edit child has to exist before it can be subclassed, so this runs after
			// base.OnHandleCreated.
			this._textBox.AssignTextBoxHandle(this);

			if (UnManagedMethods.GetComboBoxInfo(this.Handle, ref info))
			{
				UnManagedMethods.SHAutoComplete(info.hwndEdit, (IntPtr)(int)this._flags);
				// 21 pixels is the 16-pixel icon plus a 5-pixel gap, matching the offset used in
				// DrawItem.
				UnManagedMethods.SendMessage(info.hwndEdit, UnManagedMethods.EM_SETMARGINS, UnManagedMethods.EC_LEFTMARGIN, _iconSize + _textOffset);
			}
		}
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// URLComboBox
			// 
			this.DrawItem += new DrawItemEventHandler(URLComboBox_DrawItem);

			this.ResumeLayout(false);
		}
		private void URLComboBox_DrawItem(Object sender, DrawItemEventArgs e)
		{
			e.DrawBackground();
			e.DrawFocusRectangle();
			// Index -1 comes when the list is empty or nothing is selected: there is no item to draw.
			if (e.Index < 0) return;
			URLComboItem item = (URLComboItem)Items[e.Index];
			if (item.Icon != null)
			{
				using (Bitmap temp = item.Icon.ToBitmap())
					e.Graphics.DrawImage(temp, e.Bounds.Left, e.Bounds.Top);
			}
			// Text starts at Left + 16 + 5 = Left + 21, just past the icon.
			using (SolidBrush brush = new SolidBrush(e.ForeColor))
				e.Graphics.DrawString(item.Url.ToString(), e.Font, brush, _iconSize + _textOffset + e.Bounds.Left, e.Bounds.Top);
		}
	}
}

namespace DralaTia
{
	/// <summary>
	/// Static class containing all external method declarations.
	/// </summary>
	internal class UnManagedMethods
	{
		/// <summary>
		/// These are the Win32 values. URLComboTextBox declares the same ones.
		/// </summary>
		internal const int EC_LEFTMARGIN = 0x0001;
		internal const int EM_SETMARGINS = 0x00D3;

		[DllImport("User32.dll")]
		internal static extern bool GetComboBoxInfo(IntPtr hwndCombo, ref ComboBoxInfo info);

		[DllImport("Shlwapi.dll")]
		internal static extern void SHAutoComplete(IntPtr hwnd, IntPtr flags);

		[DllImport("User32.dll")]
		internal static extern int SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

	}
}

namespace DralaTia
{
	/// <summary>
	/// The Win32 COMBOBOXINFO layout that GetComboBoxInfo fills.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct ComboBoxInfo
	{
		public int cbSize;
		public int itemLeft, itemTop, itemRight, itemBottom;
		public int buttonLeft, buttonTop, buttonRight, buttonBottom;
		public int stateButton;
		public IntPtr hwndCombo;
		public IntPtr hwndEdit;
		public IntPtr hwndList;
	}

	/// <summary>
	/// The SHAutoComplete flags.
	/// </summary>
	[Flags]
	public enum AutoCompleteFlags
	{
		FileSystem = 0x1,
		URLHistory = 0x2,
		URLMRU = 0x4,
		AutoSuggest = 0x10000000,
		Suggest = AutoSuggest,
		AutoAppend = 0x40000000
	}
}
