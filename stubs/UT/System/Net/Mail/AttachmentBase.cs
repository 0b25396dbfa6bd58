/*
 * Stands in for the UT mail plug-in's missing AttachmentBase: a replacement that keeps the file
 * name or stream and content type of one mail part, for handing on to .NET's System.Net.Mail.
 * A file is not opened here; a given stream is owned and closed by Dispose.
 */
using System;
using System.IO;
using System.Net.Mime;

namespace UT.System.Net.Mail
{
	public abstract class AttachmentBase : IDisposable
	{
		private readonly string fileName;
		private readonly Stream contentStream;
		private readonly ContentType contentType;
		// default(TransferEncoding) is QuotedPrintable, so Unknown (let .NET choose) is set here.
		private TransferEncoding transferEncoding = TransferEncoding.Unknown;

		protected AttachmentBase(string fileName) : this(fileName, (ContentType)null)
		{
		}

		protected AttachmentBase(string fileName, string mediaType) : this(fileName, mediaType != null ? new ContentType(mediaType) : null)
		{
		}

		protected AttachmentBase(string fileName, ContentType contentType)
		{
			if (fileName == null)
			{
				throw new ArgumentNullException("fileName");
			}

			this.fileName = fileName;
			this.contentType = contentType;
		}

		protected AttachmentBase(Stream contentStream) : this(contentStream, (ContentType)null)
		{
		}

		protected AttachmentBase(Stream contentStream, string mediaType) : this(contentStream, mediaType != null ? new ContentType(mediaType) : null)
		{
		}

		protected AttachmentBase(Stream contentStream, ContentType contentType)
		{
			if (contentStream == null)
			{
				throw new ArgumentNullException("contentStream");
			}

			this.contentStream = contentStream;
			// Without a content type the part is application/octet-stream, as in .NET.
			this.contentType = contentType ?? new ContentType();
		}

		public TransferEncoding TransferEncoding
		{
			get
			{
				return transferEncoding;
			}
			set
			{
				transferEncoding = value;
			}
		}

		/// <summary>
		/// The path given to a file constructor, else null.
		/// </summary>
		internal string FileName
		{
			get
			{
				return fileName;
			}
		}

		/// <summary>
		/// Null for a file part built without a content type, so .NET picks it from the file name.
		/// </summary>
		internal ContentType ContentType
		{
			get
			{
				return contentType;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing && contentStream != null)
			{
				contentStream.Dispose();
			}
		}
	}
}
