/*
 * Holds one alternative body of a mail, built from a file, a stream or a string, plus the linked
 * resources that belong to it. The string factories encode the text into a MemoryStream and mark
 * the view QuotedPrintable. Dispose releases every linked resource before the base class.
 */
using System;
using System.IO;
using System.Net.Mime;
using System.Text;

namespace UT.System.Net.Mail
{
    public class AlternateView : AttachmentBase
    {
        private Uri baseUri;
        /// <summary>
        /// Starts empty and is owned by the view; Dispose releases each entry.
        /// </summary>
        private LinkedResourceCollection linkedResources = new LinkedResourceCollection();
        /// <summary>
        /// The null check runs after the base constructor, so base(fileName) already received the
        /// null.
        /// </summary>
        public AlternateView(string fileName) : base(fileName)
        {
            if (fileName == null)
                throw new ArgumentNullException();
        }

        public AlternateView(string fileName, ContentType contentType) : base(fileName, contentType)
        {
            if (fileName == null)
                throw new ArgumentNullException();
        }

        public AlternateView(string fileName, string mediaType) : base(fileName, mediaType)
        {
            if (fileName == null)
                throw new ArgumentNullException();
        }

        public AlternateView(Stream contentStream) : base(contentStream)
        {
        }

        public AlternateView(Stream contentStream, string mediaType) : base(contentStream, mediaType)
        {
        }

        public AlternateView(Stream contentStream, ContentType contentType) : base(contentStream, contentType)
        {
        }

        public Uri BaseUri
        {
            get
            {
                return baseUri;
            }
            set
            {
                baseUri = value;
            }
        }

        public LinkedResourceCollection LinkedResources
        {
            get
            {
                return linkedResources;
            }
        }

        /// <summary>
        /// Encodes as UTF-8 and passes no content type, so the base stream constructor decides it.
        /// </summary>
        public static AlternateView CreateAlternateViewFromString(string content)
        {
            if (content == null)
                throw new ArgumentNullException();

            // The text is encoded up front, e.g. "é" becomes the two UTF-8 bytes 0xC3 0xA9.
            MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(content));

            return new AlternateView(stream)
            {
                TransferEncoding = TransferEncoding.QuotedPrintable
            };
        }

        public static AlternateView CreateAlternateViewFromString(string content,
                                                                  ContentType contentType)
        {
            if (content == null)
                throw new ArgumentNullException("content");

            // Uses the charset named in contentType, e.g. "iso-8859-1", else UTF-8;
            // Encoding.GetEncoding throws for an unknown name.
            Encoding e = contentType.CharSet != null ?
                Encoding.GetEncoding(contentType.CharSet) :
                Encoding.UTF8;

            MemoryStream stream = new MemoryStream(e.GetBytes(content));

            return new AlternateView(stream, contentType)
            {
                TransferEncoding = TransferEncoding.QuotedPrintable
            };
        }

        public static AlternateView CreateAlternateViewFromString(string content,
                                                                  Encoding encoding,
                                                                  string mediaType)
        {
            if (content == null)
                throw new ArgumentNullException("content");

            // A null encoding falls back to UTF-8, so the charset header below names UTF-8 as
            // well.
            if (encoding == null)
                encoding = Encoding.UTF8;

            MemoryStream stream = new MemoryStream(encoding.GetBytes(content));

            ContentType ct = new ContentType();
            ct.MediaType = mediaType;
            // HeaderName is the charset name for mail headers, e.g. "utf-8", so the declared
            // charset matches the encoded bytes.
            ct.CharSet = encoding.HeaderName;

            return new AlternateView(stream, ct)
            {
                TransferEncoding = TransferEncoding.QuotedPrintable
            };
        }

        /// <summary>
        /// Linked resources are released only when disposing is true, and the base Dispose always
        /// runs last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (LinkedResource r in linkedResources)
                    r.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
