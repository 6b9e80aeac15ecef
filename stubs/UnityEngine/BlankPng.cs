// Part of the engine stand-in (not a Unity API): a blank PNG image, what a screenshot holds here.
using System.IO;
using System.IO.Compression;

namespace UnityEngine {
	static class BlankPng {
		public static byte[] Make(int width, int height) {
			MemoryStream raw = new MemoryStream();
			using(ZLibStream z = new ZLibStream(raw, CompressionLevel.Fastest, true))
				for(int y = 0; y < height; y++) z.Write(new byte[1 + width * 3], 0, 1 + width * 3);
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			Put(header, 0, width); Put(header, 4, height);
			header[8] = 8; header[9] = 2;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static void Put(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
		static void Chunk(Stream s, string type, byte[] data) {
			byte[] b = new byte[12 + data.Length];
			Put(b, 0, data.Length);
			for(int i = 0; i < 4; i++) b[4 + i] = (byte)type[i];
			data.CopyTo(b, 8);
			uint crc = 0xffffffff;
			for(int i = 4; i < 8 + data.Length; i++) {
				crc ^= b[i];
				for(int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xedb88320 & (0 - (crc & 1)));
			}
			Put(b, 8 + data.Length, (int)~crc);
			s.Write(b, 0, b.Length);
		}
	}
}
