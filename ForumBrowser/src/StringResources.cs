/// <summary>
/// Returns strings by integer id, decoding each from a manifest resource stream on first use and
/// caching it. XORing the id with a constant gives the record's byte offset. Each record holds an
/// optional key, a masked size with an encoding flag, and bytes that PayloadDecryptor and then the
/// public key token unmask. After 534 strings are cached, the reader and keys are released.
/// </summary>
internal static class StringResources
{
	private static readonly System.Collections.Generic.Dictionary<int, string> cache = new System.Collections.Generic.Dictionary<int, string>(534);

	private static System.IO.BinaryReader reader;

	private static byte[] sharedKey;

	private static short sharedKeyLength;

	private static bool hashOnly;

	private static byte[] publicKeyToken;

	private static bool fullyLoaded;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static string GetResourceString(int id)
	{
		// Once fully loaded, the cache is never written again, so it is read without the lock, and
		// an unknown id returns null.
		if (fullyLoaded)
		{
			string cached;
			cache.TryGetValue(id, out cached);
			return cached;
		}
		lock (cache)
		{
			string text;
			if (cache.TryGetValue(id, out text))
			{
				return text;
			}
			if (reader == null)
			{
				System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
				hashOnly = false;
				reader = new System.IO.BinaryReader(assembly.GetManifestResourceStream("\u2005\u2009\u2004\u2007\u2004\u2006\u2000\u2004\u2005\u2007"));
				// A header of 0 means per-record keys: sharedKeyLength gives the fixed key length,
				// or -1 means each record stores its own length. A nonzero header is the length of
				// one key shared by all records.
				short header = (short)(reader.ReadInt16() ^ -16703);
				if (header == 0)
				{
					sharedKeyLength = (short)(reader.ReadInt16() ^ -13780);
				}
				else
				{
					sharedKey = reader.ReadBytes(header);
				}
				System.Reflection.AssemblyName assemblyName = assembly.GetName();
				publicKeyToken = assemblyName.GetPublicKeyToken();
				if (publicKeyToken != null && publicKeyToken.Length == 0)
				{
					publicKeyToken = null;
				}
			}
			// For example, id -1017173960 maps to offset 0.
			int offset = id ^ -1017173960;
			reader.BaseStream.Position = offset;
			byte[] key;
			if (sharedKey != null)
			{
				key = sharedKey;
			}
			else
			{
				short keyLength;
				if (sharedKeyLength == -1)
				{
					keyLength = (short)(reader.ReadInt16() ^ -9637 ^ offset);
				}
				else
				{
					keyLength = sharedKeyLength;
				}
				if (keyLength == 0)
				{
					key = null;
				}
				else
				{
					key = reader.ReadBytes(keyLength);
				}
			}
			int size = reader.ReadInt32() ^ offset ^ 1038766636;
			bool isAnsi = (size & int.MinValue) != 0;
			if (isAnsi)
			{
				size &= int.MaxValue;
			}
			byte[] data = PayloadDecryptor.Decrypt(key, reader.ReadBytes(size));
			// hashOnly is only ever set to false, so the mask runs exactly when the assembly has a
			// public key token.
			if ((publicKeyToken != null) != hashOnly)
			{
				for (int i = 0; i < size; i++)
				{
					byte mask = publicKeyToken[i & 7];
					// Each byte is XORed with token byte i mod 8 rotated left 3 bits. For example,
					// 0x81 becomes 0x0C.
					mask = (byte)((mask << 3) | (mask >> 5));
					data[i] = (byte)(data[i] ^ mask);
				}
			}
			if (isAnsi && !hashOnly)
			{
				char[] chars = new char[size];
				for (int i = 0; i < size; i++)
				{
					chars[i] = (char)data[i];
				}
				text = new string(chars);
			}
			else
			{
				text = System.Text.Encoding.Unicode.GetString(data, 0, data.Length);
			}
			if (hashOnly)
			{
				text = (id + size ^ 936568).ToString("X");
			}
			text = string.Intern(text);
			cache.Add(id, text);
			if (cache.Count == 534)
			{
				reader.Close();
				reader = null;
				publicKeyToken = null;
				sharedKey = null;
				fullyLoaded = true;
			}
			return text;
		}
	}
}
