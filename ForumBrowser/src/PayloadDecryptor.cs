/// <summary>
/// Decrypts data in place by XORing each byte with key[1], the previous input byte plus 3, and a
/// keystream from a linear congruential generator seeded from key[0], key[2] and the data length.
/// The key must have at least three bytes.
/// </summary>
internal static class PayloadDecryptor
{
	public static byte[] Decrypt(byte[] key, byte[] data)
	{
		byte keyByte = key[1];
		int length = data.Length;
		byte previous = (byte)(length + 11 ^ keyByte + 7);
		uint state = (uint)(key[0] | (key[2] << 8)) + (uint)(previous << 3);
		ushort stream = 0;
		for (int i = 0; i < length; i++)
		{
			// Each generator step yields 16 bits. The low byte is used at even i and the high byte
			// at the following odd i.
			if ((i & 1) == 0)
			{
				state = state * 214013 + 2531011;
				stream = (ushort)(state >> 16);
			}
			byte streamByte = (byte)stream;
			stream >>= 8;
			byte current = data[i];
			data[i] = (byte)(current ^ keyByte ^ (previous + 3) ^ streamByte);
			previous = current;
		}
		return data;
	}
}
