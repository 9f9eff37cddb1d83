public sealed partial class TrialLicenseManager
{
	/// <summary>
	/// NeedCreate is the unlicensed state: no valid key and no running trial, so a licence has to
	/// be created before the program may start.
	/// </summary>
	public enum LicenseStatus
	{
		Registered,
		Trial,
		Unlicensed,
		NeedCreate = Unlicensed
	}

	/// <summary>
	/// Holds the last result of GetRegistrationStatus, Register or SetStatus, and starts as
	/// Registered because that is value 0.
	/// </summary>
	private TrialLicenseManager.LicenseStatus status;

	private int trialDays;

	/// <summary>
	/// Set by ReadRegistration from the registry; it is null when the value is absent.
	/// </summary>
	private string registeredUser;

	public TrialLicenseManager()
	{
	}

	public TrialLicenseManager.LicenseStatus GetStatus()
	{
		return status;
	}

	public void SetStatus(TrialLicenseManager.LicenseStatus value)
	{
		status = value;
	}

	public int GetTrialDays()
	{
		return trialDays;
	}

	public string GetRegisteredUser()
	{
		return registeredUser;
	}

	/// <summary>
	/// Returns the seed decoded from a stored 29-character key without validating that key, or 0
	/// when no key is stored or its length differs.
	/// </summary>
	public int GetStoredKeyValue()
	{
		string key = string.Empty;
		string user = string.Empty;
		ReadRegistration(out key, out user);
		if (key != null && key.Length == 29)
		{
			return ExtractKeySeed(key);
		}
		return 0;
	}

	public TrialLicenseManager.LicenseStatus GetRegistrationStatus()
	{
		string key = string.Empty;
		string user = string.Empty;
		ReadRegistration(out key, out user);
		// A valid stored key wins. Otherwise the trial stamp decides, and CheckTrial may write a
		// new stamp to the registry.
		if (!string.IsNullOrEmpty(key) && ValidateKey(key) == TrialLicenseManager.LicenseStatus.Registered)
		{
			status = TrialLicenseManager.LicenseStatus.Registered;
		}
		else
		{
			status = CheckTrial();
		}
		return status;
	}

	private void ReadRegistration(out string key, out string user)
	{
		Microsoft.Win32.RegistryKey settingsKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(StringResources.GetResourceString(-1017177575), false);
		key = string.Empty;
		user = string.Empty;
		if (settingsKey != null)
		{
			key = (string)settingsKey.GetValue(StringResources.GetResourceString(-1017177478));
			registeredUser = (string)settingsKey.GetValue(StringResources.GetResourceString(-1017177504));
		}
	}

	/// <summary>
	/// The key and user name are written only when the key validates and the settings registry key
	/// already exists, since it is opened rather than created here.
	/// </summary>
	public TrialLicenseManager.LicenseStatus Register(string key, string userName)
	{
		status = ValidateKey(key);
		if (status == TrialLicenseManager.LicenseStatus.Registered)
		{
			Microsoft.Win32.RegistryKey settingsKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(StringResources.GetResourceString(-1017177575), true);
			if (settingsKey != null)
			{
				settingsKey.SetValue(StringResources.GetResourceString(-1017177478), key, Microsoft.Win32.RegistryValueKind.String);
				settingsKey.SetValue(StringResources.GetResourceString(-1017177504), userName, Microsoft.Win32.RegistryValueKind.String);
			}
		}
		return status;
	}

	private TrialLicenseManager.LicenseStatus ValidateKey(string key)
	{
		if (HasValidChecksum(key) && HasValidBlocks(key))
		{
			return TrialLicenseManager.LicenseStatus.Registered;
		}
		return TrialLicenseManager.LicenseStatus.Unlicensed;
	}

	private TrialLicenseManager.LicenseStatus CheckTrial()
	{
		TrialLicenseManager.LicenseStatus result = TrialLicenseManager.LicenseStatus.Unlicensed;
		Microsoft.Win32.RegistryKey settingsKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(StringResources.GetResourceString(-1017177575), true);
		if (settingsKey == null)
		{
			return result;
		}
		string stamp = (string)settingsKey.GetValue(StringResources.GetResourceString(-1017177513), string.Empty);
		if (string.IsNullOrEmpty(stamp))
		{
			return result;
		}
		// A stamp starting with this marker has no recorded start yet. Today's ticks are encoded
		// and stored, then decoded further down in the same call.
		if (stamp.StartsWith(StringResources.GetResourceString(-1017177533)))
		{
			string ticks = System.DateTime.Today.Ticks.ToString();
			if (ticks.Length % 2 != 0)
			{
				ticks = StringResources.GetResourceString(-1017177413) + ticks;
			}
			// Encoding pads the tick string to even length, swaps its halves, reverses it and XORs
			// each char with 0x78. For example, "1234" becomes "3412", then "2143" before the XOR.
			char[] swapped = (ticks.Substring(ticks.Length / 2, ticks.Length / 2) + ticks.Substring(0, ticks.Length / 2)).ToCharArray();
			System.Array.Reverse(swapped);
			System.Text.StringBuilder encoded = new System.Text.StringBuilder(swapped.Length + 1);
			encoded.Append(StringResources.GetResourceString(-1017177421));
			foreach (char c in swapped)
			{
				encoded.Append((char)(c ^ 0x78));
			}
			stamp = encoded.ToString();
			settingsKey.SetValue(StringResources.GetResourceString(-1017177513), stamp, Microsoft.Win32.RegistryValueKind.String);
		}
		if (stamp.StartsWith(StringResources.GetResourceString(-1017177421)))
		{
			System.Text.StringBuilder decoded = new System.Text.StringBuilder(stamp.Length - 1);
			string body = stamp.Substring(1, stamp.Length - 1);
			foreach (char c in body)
			{
				// Inserting at index 0 reverses the chars while undoing the XOR. Swapping the
				// halves back then restores the ticks, so "3412" gives "1234".
				decoded.Insert(0, (char)(c ^ 0x78));
			}
			body = decoded.ToString();
			body = body.Substring(body.Length / 2, body.Length / 2) + body.Substring(0, body.Length / 2);
			System.DateTime started = new System.DateTime(long.Parse(body));
			// The TimeSpan is 23 days + 167 hours + 60 minutes, which is 30 days, and the upper
			// bound is 31. A start 10 days ago leaves 20 days (Trial). A start one day in the
			// future gives 31, which is rejected.
			trialDays = new System.TimeSpan(23, 167, 60, 0).Days - (System.DateTime.Now - started).Days;
			if (trialDays > 0 && trialDays < new System.TimeSpan(24, 167, 60, 0).Days)
			{
				return TrialLicenseManager.LicenseStatus.Trial;
			}
			trialDays = 0;
		}
		return result;
	}

	private int DecodeDigits(string value)
	{
		// Reads value as a number in base alphabet.Length, most significant char first, with
		// alphabet[0] as zero, so leading zero chars are trimmed. With a 32-char alphabet, chars
		// at indices 1 and 5 decode to 1*32 + 5 = 37. A char missing from the alphabet counts as
		// -1.
		string alphabet = StringResources.GetResourceString(-1017177429);
		int result = 0;
		char[] padding = new char[1];
		padding[0] = alphabet[0];
		value = value.TrimStart(padding);
		for (int i = 0; i < value.Length; i++)
		{
			char digit = value[value.Length - 1 - i];
			result += alphabet.IndexOf(digit) * (int)System.Math.Pow(alphabet.Length, i);
		}
		return result;
	}

	private int ComputeChecksum(int seed, int[] blocks)
	{
		// Even blocks are added as they are and odd blocks are shifted left 10. Sums above 1048575
		// are then reduced by repeated subtraction. For example, seed 5 with blocks 2 and 3 gives
		// 5 + 2 + 3072 = 3079.
		int sum = seed;
		for (int i = 0; i < blocks.Length; i++)
		{
			int block = blocks[i];
			if (block % 2 == 0)
			{
				sum += block;
			}
			else
			{
				sum += block << 10;
			}
		}
		while (sum > 1048575)
		{
			sum -= 1048575;
		}
		return sum;
	}

	private int MixBits(int seed, byte shiftA, byte shiftB, byte rotation, byte salt)
	{
		// Each parameter is reduced by its modulus before use. Two shifted copies of seed merge
		// through complementary masks, then salt is XORed in and the value rotates within 10 bits,
		// so the result is 0–1023.
		shiftA = (byte)(shiftA % 25);
		shiftB = (byte)(shiftB % 3);
		rotation = (byte)(rotation % 12);
		salt %= 9;
		int mixed = (seed >> shiftA & 0x3C) | (seed >> shiftB & 0xC3);
		int salted = (((mixed ^ (salt << rotation)) | (salt >> 10 - shiftA)) & 0x3FF) ^ shiftB;
		int rotated = ((salted << rotation) | (salted >> 10 - rotation)) & 0x3FF;
		return rotated;
	}

	private bool HasValidChecksum(string key)
	{
		if (key.Length != 29)
		{
			return false;
		}
		// Uppercasing makes lowercase keys validate the same way. Chars 2, 12, 17 and 27 hold the
		// checksum, chars 3, 13, 18 and 28 hold the seed, and two-char blocks start at the eight
		// listed positions.
		key = key.ToUpper();
		int seed = ExtractKeySeed(key);
		int checksum = ExtractKeyChecksum(key);
		int[] blocks = new int[8]
		{
			0,
			5,
			7,
			10,
			15,
			20,
			22,
			25
		};
		for (int i = 0; i < blocks.Length; i++)
		{
			// The array starts out holding positions and is overwritten in place with the decoded
			// block values.
			blocks[i] = DecodeDigits(key[blocks[i]].ToString() + key[blocks[i] + 1]);
		}
		return ComputeChecksum(seed, blocks) == checksum;
	}

	private int ExtractKeySeed(string key)
	{
		return DecodeDigits(key[3].ToString() + key[13] + key[18] + key[28].ToString());
	}

	private int ExtractKeyChecksum(string key)
	{
		return DecodeDigits(key[2].ToString() + key[12] + key[17] + key[27].ToString());
	}

	private bool HasValidBlocks(string key)
	{
		bool result = false;
		if (key.Length != 29)
		{
			return result;
		}
		key = key.ToUpper();
		// These are the same four chars that ExtractKeySeed reads.
		int seed = DecodeDigits(key[3] + key[13].ToString() + key[18] + key[28].ToString());
		int[] positions = new int[4]
		{
			0,
			5,
			7,
			10
		};
		byte[,] parameters = new byte[4, 4]
		{
			{
				6,
				13,
				5,
				175
			},
			{
				14,
				10,
				5,
				106
			},
			{
				9,
				8,
				0,
				248
			},
			{
				11,
				1,
				4,
				117
			}
		};
		for (int i = 0; i < positions.Length; i++)
		{
			int block = DecodeDigits(key[positions[i]].ToString() + key[positions[i] + 1]);
			// The first four blocks must each equal MixBits of the seed with their row of
			// parameters. The remaining four are tied to the key only through the checksum.
			if (MixBits(seed, parameters[i, 0], parameters[i, 1], parameters[i, 2], parameters[i, 3]) != block)
			{
				return false;
			}
		}
		return true;
	}
}
