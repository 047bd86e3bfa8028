// Stands in for Mono.Android's Java.IO byte streams (java.io.InputStream, OutputStream and their
// buffered and byte-array kinds), over .NET streams.
using System.IO;
using Android.Runtime;

namespace Java.IO
{
	[Register ("java/io/InputStream", DoNotGenerateAcw = true)]
	public abstract class InputStream : Java.Lang.Object
	{
		// The number of bytes read into b, or -1 at the end of the stream.
		public abstract int Read (byte[] b);

		public abstract void Close ();
	}

	[Register ("java/io/BufferedInputStream", DoNotGenerateAcw = true)]
	public class BufferedInputStream : InputStream
	{
		readonly Stream stream;

		public BufferedInputStream (Stream @in)
		{
			stream = new BufferedStream (@in);
		}

		public override int Read (byte[] b)
		{
			if (b.Length == 0)
				return 0;
			int count = stream.Read (b, 0, b.Length);
			return count == 0 ? -1 : count;
		}

		public override void Close ()
		{
			stream.Dispose ();
		}
	}

	[Register ("java/io/OutputStream", DoNotGenerateAcw = true)]
	public abstract class OutputStream : Java.Lang.Object
	{
		public void Write (byte[] buffer)
		{
			Write (buffer, 0, buffer.Length);
		}

		public abstract void Write (byte[] buffer, int offset, int count);

		public virtual void Flush ()
		{
		}

		/// <summary>
		/// Unlike java.io.OutputStream, whose close does nothing, this Close calls Flush, so a
		/// subclass that overrides only Flush is flushed when closed.
		/// </summary>
		public virtual void Close ()
		{
			Flush ();
		}
	}

	[Register ("java/io/BufferedOutputStream", DoNotGenerateAcw = true)]
	public class BufferedOutputStream : OutputStream
	{
		readonly Stream stream;

		public BufferedOutputStream (Stream @out)
		{
			stream = new BufferedStream (@out);
		}

		public override void Write (byte[] buffer, int offset, int count)
		{
			stream.Write (buffer, offset, count);
		}

		public override void Flush ()
		{
			stream.Flush ();
		}

		public override void Close ()
		{
			stream.Dispose ();
		}
	}

	[Register ("java/io/ByteArrayOutputStream", DoNotGenerateAcw = true)]
	public class ByteArrayOutputStream : OutputStream
	{
		readonly MemoryStream bytes = new MemoryStream ();

		public ByteArrayOutputStream ()
		{
		}

		public override void Write (byte[] buffer, int offset, int count)
		{
			bytes.Write (buffer, offset, count);
		}

		public byte[] ToByteArray ()
		{
			return bytes.ToArray ();
		}
	}
}
