using System;
using System.IO;

namespace ICSharpCode.SharpZipLib.BZip2 {

	/// <summary>
	///  An example class to demonstrate compression and decompression of BZip2 streams.
	/// </summary>
    public sealed class BZip2 {

		/// <summary>
		/// Decompress the <paramref name="inStream">input</paramref> writing 
		/// uncompressed data to the <paramref name="outStream">output stream</paramref>
		/// </summary>
		/// <param name="inStream">The readable stream containing data to decompress.</param>
		/// <param name="outStream">The output stream to receive the decompressed data.</param>
		public static void Decompress(System.IO.Stream inStream, System.IO.Stream outStream) {
			if ( inStream == null) {
				throw new ArgumentNullException("inStream");
			}

			if ( outStream == null ) {
				throw new ArgumentNullException("outStream");
			}

			// outStream is disposed when this method returns, so the caller cannot write to it
			// afterward.
			using (outStream)
			{
				using(BZip2InputStream bzipInput = new BZip2InputStream(inStream))
				{
					// Copies one byte at a time. ReadByte returns -1 only at the end of the
					// decompressed data.
					int data = bzipInput.ReadByte();
					while (data != -1)
					{
						outStream.WriteByte((byte)data);
						data = bzipInput.ReadByte();
					}
				}
			}
		}

		/// <summary>
		/// Compress the <paramref name="inStream"/> sending 
		/// result data to <paramref name="outStream"/>
		/// </summary>
		/// <param name="inStream">The readable stream to compress.</param>
		/// <param name="outStream">The output stream to receive the compressed data.</param>
		/// <param name="blockSize">The block size to use.</param>
		/// <remarks>Valid block sizes are 1 through 9, with 9 giving the best compression
		/// at the expense of speed and memory. This is a trade off you must make.</remarks>
		public static void Compress(System.IO.Stream inStream, System.IO.Stream outStream, int blockSize) {
			if ( inStream == null ) {
				throw new ArgumentNullException("inStream");
			}

			if ( outStream == null ) {
				throw new ArgumentNullException("outStream");
			}

			// inStream is disposed on return. Disposing bzipOutput writes the final block, so
			// outStream holds complete bzip2 data only after the inner using ends.
			using ( inStream ) {
				using(BZip2OutputStream bzipOutput = new BZip2OutputStream(outStream, blockSize))
				{
					for(int i = inStream.ReadByte(); i != -1; i = inStream.ReadByte())
					{
						bzipOutput.WriteByte((byte)i);
					}
				}
			}
		}

		private BZip2() {
		}
	}
}
