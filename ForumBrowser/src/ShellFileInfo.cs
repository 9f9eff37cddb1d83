using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
	
public sealed partial class ShellFileInfo
{
	/// <summary>
	/// The SHGetFileInfo flags: the icon, display name and type name, here with the small icon.
	/// </summary>
	[Flags]
	public enum FileInfoFlags : uint
	{
		FileIconSmall = 0x100 | 0x200 | 0x400 | 0x1
	}

	[DllImport("shell32", EntryPoint = "SHGetFileInfo", SetLastError = true)]
	private static extern int SHGetFileInfo(string pszPath, int dwFileAttributes, ref FileInfoBlock psfi, uint cbFileInfo, uint flags); 

	[DllImport("user32.dll", EntryPoint = "DestroyIcon")]
	private static extern int DestroyIcon(IntPtr hIcon); 
 
	[DllImport("kernel32", EntryPoint = "FormatMessage")]
	private static extern int FormatMessage(int dwFlags, IntPtr lpSource, int dwMessageId, int dwLanguageId, System.Text.StringBuilder lpBuffer, uint nSize, int lpArguments);
 
	[DllImport("kernel32", EntryPoint = "GetLastError")]
	private static extern int GetLastError();
 
	/// <summary>
	/// Field order and the fixed sizes of 260 and 80 characters must match the shell's file info
	/// structure, or the call writes the names at the wrong offsets.
	/// </summary>
	private struct FileInfoBlock 
	{
		public IntPtr iconHandle;
		public int iconIndex;
		public int attributes;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
		public string displayName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=80)]
		public string typeName;
	}
	
	private string m_FileName;
	private string m_DisplayName;
	private string m_TypeName;
	private ShellFileInfo.FileInfoFlags m_IconType;
	private Icon m_Icon;
	
	public ShellFileInfo() 
	{
		m_IconType = ShellFileInfo.FileInfoFlags.FileIconSmall;
	}
	
	
	/// <summary>
	/// Chaining sets the small icon default before the lookup runs.
	/// </summary>
	public ShellFileInfo(string FileName) : this()
	{
		m_FileName = FileName;
		LoadFileInfo();
	}
	
	/// <summary>
	/// This does not chain to the default constructor, so the icon type comes only from the
	/// argument.
	/// </summary>
	public ShellFileInfo(string FileName, ShellFileInfo.FileInfoFlags IconType)
	{
		m_FileName = FileName;
		m_IconType = IconType;
		LoadFileInfo();
	}
	
	public ShellFileInfo.FileInfoFlags GetFlags()
	{
		return m_IconType;
	}
	
	/// <summary>
	/// Changing the flags or the path has no effect until LoadFileInfo is called again.
	/// </summary>
	public void SetFlags(ShellFileInfo.FileInfoFlags value)
	{
		m_IconType = value;
	}
	
	public string GetFilePath()
	{
		return m_FileName;
	}
	
	public void SetFilePath(string value)
	{
		m_FileName = value;
	}
	
	public Icon GetIcon()
	{
		return m_Icon;
	}
	
	public string GetDisplayName()
	{
		return m_DisplayName;
	}
	
	public string GetTypeName()
	{
		return m_TypeName;
	}
	
	
	public void LoadFileInfo()
	{
		// Clearing first means a failed lookup leaves a null icon and empty names rather than the
		// results of an earlier lookup.
		m_Icon = null;
		m_TypeName = string.Empty;
		m_DisplayName = string.Empty;
		
		FileInfoBlock fileInformation = new FileInfoBlock();
		// This is the byte size of the block, passed as the buffer size argument, not a set of
		// flags.
		uint fileInformationSize = (uint)Marshal.SizeOf(fileInformation.GetType());
		
		//invoke the shell function to obtain file information
		int Retval = SHGetFileInfo(m_FileName, 0, ref fileInformation, fileInformationSize, (uint)m_IconType);
		
		//make sure the function was successful
		if(Retval != 0)
		{
			//check if there is an icon
			if(fileInformation.iconHandle != IntPtr.Zero)
			{
				// An icon is kept only when the shell returned a handle, which depends on the
				// flags. FromHandle does not own the handle, so a copy is kept and the handle freed.
				m_Icon = (Icon)Icon.FromHandle(fileInformation.iconHandle).Clone();
				DestroyIcon(fileInformation.iconHandle);
			}
			
			//grab type name
			m_TypeName = fileInformation.typeName;
			
			//grab display name
			m_DisplayName = fileInformation.displayName;
		}
		else
		{
			//oops, an error!!!!
			// Read as the marshaller saved it right after SHGetFileInfo, before other calls reset it.
			int ErrorCode = Marshal.GetLastWin32Error();
			Console.WriteLine("*** FileIcon.GetFileInformation: {0}", ErrorCode);
			
			// Holds 256 characters, matching the size passed to FormatMessage.
			System.Text.StringBuilder ErrorMessageBuffer = new System.Text.StringBuilder(256);
				
			const int FORMAT_MESSAGE_FROM_SYSTEM = 0x00001000;
			const int FORMAT_MESSAGE_IGNORE_INSERTS = 0x00000200;
			
			//format the error message
			int ErrorMessageBufferSize = FormatMessage(
				FORMAT_MESSAGE_FROM_SYSTEM | FORMAT_MESSAGE_IGNORE_INSERTS, 
				IntPtr.Zero,
				ErrorCode,
				0,
				ErrorMessageBuffer, 256, 0);

			Console.WriteLine("*** Retval: {0}, ErrorInformation: {1}", ErrorMessageBufferSize, ErrorMessageBuffer);
				
		}
	}
}
