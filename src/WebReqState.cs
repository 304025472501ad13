/*
 * Holds state for one download: a 1024-byte read buffer and a file created, or overwritten, at the
 * given path.
 */
using System.Net;
using System.IO;

 class WebReqState
{
		 public byte[] Buffer;
		 public FileStream fs;
		 public Stream OrginalStream;
		 public HttpWebResponse WebResponse;
		 public const int BufferSize = 1024;

		 public WebReqState (string path) {
			 Buffer = new byte[BufferSize];
			 fs = new FileStream (path, FileMode.Create);
		 }
}
