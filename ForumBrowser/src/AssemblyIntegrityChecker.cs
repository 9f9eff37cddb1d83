/// <summary>
/// Runs self-checks on the running program: no attached debugger, a strong-name signature entry in
/// the program file on disk, runtime strong-name verification, and a public key token equal to the
/// one given to the constructor. Each file, name and key check runs at most once per instance, with
/// its result cached behind a checked flag. The debugger check is never cached and runs on every
/// call.
/// </summary>
public sealed class AssemblyIntegrityChecker
{
	private System.IO.FileStream imageStream;

	private bool nameVerified;

	private bool keyVerified;

	private bool imageVerified;

	private bool nameChecked;

	private bool keyChecked;

	private bool imageChecked;

	private byte[] expectedToken;

	public AssemblyIntegrityChecker()
	{
		byte[] token = new byte[8];
		expectedToken = token;
	}

	public AssemblyIntegrityChecker(byte[] token)
	{
		byte[] empty = new byte[8];
		expectedToken = empty;
		expectedToken = token;
	}

	public bool IsDebuggerAbsent()
	{
		// Both conditions must hold. Either an attached managed debugger or a true result from
		// HostValidator.IsDebuggerPresent fails the check.
		return !System.Diagnostics.Debugger.IsAttached && !HostValidator.IsDebuggerPresent();
	}

	public bool IsNameVerified()
	{
		if (nameChecked)
		{
			return nameVerified;
		}
		nameVerified = false;
		// The flag is set only after the check returns, so an exception leaves it unset and the
		// next call tries again.
		nameVerified = VerifyStrongName();
		nameChecked = true;
		return nameVerified;
	}

	public bool IsKeyVerified()
	{
		if (keyChecked)
		{
			return keyVerified;
		}
		keyVerified = false;
		keyVerified = MatchesPublicKeyToken(expectedToken);
		keyChecked = true;
		return keyVerified;
	}

	public bool IsImageVerified()
	{
		if (imageChecked)
		{
			return imageVerified;
		}
		imageVerified = false;
		imageVerified = HasStrongNameSignature();
		imageChecked = true;
		return imageVerified;
	}

	public bool PassesAllChecks()
	{
		// The && chain stops at the first failure, so when a debugger is detected the cached
		// checks never run and their flags stay unset.
		return IsDebuggerAbsent() && IsImageVerified() && IsNameVerified() && IsKeyVerified();
	}

	public bool IsNameVerifiedSafely()
	{
		return IsDebuggerAbsent() && IsNameVerified();
	}

	private bool VerifyStrongName()
	{
		byte wasVerified = System.Convert.ToByte(false);
		byte forceVerification = System.Convert.ToByte(true);
		string path = System.AppDomain.CurrentDomain.BaseDirectory + System.AppDomain.CurrentDomain.FriendlyName;
		return HostValidator.StrongNameSignatureVerificationEx(path, forceVerification, ref wasVerified);
	}

	private static bool MatchesPublicKeyToken(byte[] expected)
	{
		byte[] actual = System.Reflection.Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken();
		// An assembly without a public key yields an empty token, so any nonempty expected token
		// fails here on length alone.
		if (expected.Length != actual.Length)
		{
			return false;
		}
		for (int i = 0; i < actual.Length; i++)
		{
			if (expected[i] != actual[i])
			{
				return false;
			}
		}
		return true;
	}

	private bool HasStrongNameSignature()
	{
		string path = System.AppDomain.CurrentDomain.BaseDirectory + System.AppDomain.CurrentDomain.FriendlyName;
		using (imageStream = System.IO.File.Open(path, System.IO.FileMode.Open, System.IO.FileAccess.Read))
		{
			// The DOS header holds the PE signature's file offset at byte 60. The next read skips
			// the 4-byte signature and the 2-byte Machine field to reach the section count.
			int peOffset = ReadInt32At(60);
			short sectionCount = ReadInt16At(peOffset + 4 + 2);
			int optionalHeader = peOffset + 20 + 4;
			// Offsets follow the PE32 layout: the optional header starts after the 20-byte file
			// header, and its data directories begin 96 bytes in. Entry 14 (8 bytes per entry)
			// starts with the CLI header RVA, and the section table follows the last of the 16
			// entries.
			int dataDirectories = optionalHeader + 96;
			int cliDirectory = dataDirectories + 112;
			int cliHeader = ReadInt32At(cliDirectory);
			int virtualAddress = 0;
			int rawDataPointer = 0;
			int sectionTable = cliDirectory + 16;
			byte[] textSectionName = new byte[8]
			{
				46,
				116,
				101,
				120,
				116,
				0,
				0,
				0
			};
			for (int i = 0; i < sectionCount; i++)
			{
				int section = sectionTable + i * 40;
				byte[] sectionName = ReadNameAt(section);
				if (BytesEqual(sectionName, textSectionName))
				{
					virtualAddress = ReadInt32At(section + 12);
					rawDataPointer = ReadInt32At(section + 20);
				}
			}
			// Converts the CLI header RVA to a file offset through the matched section. For
			// example, RVA 0x2008 in a section at RVA 0x2000 with raw data at 0x200 gives offset
			// 0x208.
			cliHeader = cliHeader - virtualAddress + rawDataPointer;
			int signatureDirectory = cliHeader + 32;
			int signatureRva = ReadInt32At(signatureDirectory);
			// Offset 32 of the CLI header is the strong-name signature directory. A nonzero RVA
			// means the image has room for a signature, not that the signature verifies.
			return signatureRva != 0;
		}
	}

	private static bool BytesEqual(byte[] first, byte[] second)
	{
		int count;
		if (first.Length > second.Length)
		{
			count = second.Length;
		}
		else
		{
			count = first.Length;
		}
		for (int i = 0; i < count; i++)
		{
			if (first[i] != second[i])
			{
				return false;
			}
		}
		return true;
	}

	private short ReadInt16At(int offset)
	{
		byte[] buffer = new byte[2];
		imageStream.Seek(offset, System.IO.SeekOrigin.Begin);
		imageStream.Read(buffer, 0, buffer.Length);
		return System.BitConverter.ToInt16(buffer, 0);
	}

	private int ReadInt32At(int offset)
	{
		byte[] buffer = new byte[4];
		imageStream.Seek(offset, System.IO.SeekOrigin.Begin);
		imageStream.Read(buffer, 0, buffer.Length);
		return System.BitConverter.ToInt32(buffer, 0);
	}

	private byte[] ReadNameAt(int offset)
	{
		byte[] buffer = new byte[8];
		imageStream.Seek(offset, System.IO.SeekOrigin.Begin);
		imageStream.Read(buffer, 0, buffer.Length);
		return buffer;
	}
}
