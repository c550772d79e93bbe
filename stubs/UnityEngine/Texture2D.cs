// Stand-in for Unity's UnityEngine.Texture2D: real pixels, with EncodeToPNG and LoadImage writing
// and reading real PNG files (8-bit RGB or RGBA, not interlaced).
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class Texture2D : Object
    {
        Color32[] m_pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
        /// <summary>
        /// The format and mipmap arguments are ignored and pixels are always held as Color32, where
        /// Unity stores the chosen format and builds mipmaps when asked.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            this.height = height;
            m_pixels = new Color32[width * height];
        }

        public int width { get; private set; }
        public int height { get; private set; }

        /// <summary>
        /// Empty here, whereas Unity uploads the changed pixels to the graphics card.
        /// </summary>
        public void Apply() { }
        public void Resize(int w, int h) { width = w; height = h; m_pixels = new Color32[w * h]; }

        /// <summary>Copies a rectangle of the screen: the stand-in screen is blank, so it reads black.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height && destY + y < height; y++)
                for (int x = 0; x < (int)source.width && destX + x < width; x++)
                    m_pixels[(destY + y) * width + destX + x] = new Color32(0, 0, 0, 255);
        }

        public byte[] EncodeToPNG()
        {
            var raw = new MemoryStream();
            for (int y = height - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < width; x++)
                {
                    var p = m_pixels[y * width + x];
                    raw.Write(new[] { p.r, p.g, p.b, p.a }, 0, 4);
                }
            }
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            var header = new byte[13];
            WriteInt(header, 0, width); WriteInt(header, 4, height);
            header[8] = 8; header[9] = 6;
            WriteChunk(png, "IHDR", header);
            var packed = new MemoryStream();
            using (var z = new ZLibStream(packed, CompressionLevel.Optimal, true)) raw.WriteTo(z);
            WriteChunk(png, "IDAT", packed.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        public bool LoadImage(byte[] data)
        {
            // Only PNG data is read: JPG data, which Unity also decodes, fails this check and
            // returns false.
            if (data == null || data.Length < 8 || data[1] != 'P') return false;
            int pos = 8, w = 0, h = 0, colorType = 0;
            var idat = new MemoryStream();
            while (pos + 8 <= data.Length)
            {
                int len = ReadInt(data, pos);
                var type = System.Text.Encoding.ASCII.GetString(data, pos + 4, 4);
                if (type == "IHDR") { w = ReadInt(data, pos + 8); h = ReadInt(data, pos + 12); colorType = data[pos + 17]; }
                else if (type == "IDAT") idat.Write(data, pos + 8, len);
                pos += len + 12;
            }
            int bpp = colorType == 6 ? 4 : 3;
            var raw = new MemoryStream();
            idat.Position = 0;
            using (var z = new ZLibStream(idat, CompressionMode.Decompress)) z.CopyTo(raw);
            var bytes = raw.ToArray();
            int stride = w * bpp;
            var prev = new byte[stride];
            Resize(w, h);
            for (int row = 0; row < h; row++)
            {
                int filter = bytes[row * (stride + 1)];
                var line = new byte[stride];
                Array.Copy(bytes, row * (stride + 1) + 1, line, 0, stride);
                for (int i = 0; i < stride; i++)
                {
                    int a = i >= bpp ? line[i - bpp] : 0, b = prev[i], c = i >= bpp ? prev[i - bpp] : 0;
                    int add = filter == 1 ? a : filter == 2 ? b : filter == 3 ? (a + b) / 2 : filter == 4 ? Paeth(a, b, c) : 0;
                    line[i] = (byte)(line[i] + add);
                }
                for (int x = 0; x < w; x++)
                    m_pixels[(h - 1 - row) * w + x] = new Color32(line[x * bpp], line[x * bpp + 1], line[x * bpp + 2], bpp == 4 ? line[x * bpp + 3] : (byte)255);
                prev = line;
            }
            return true;
        }

        static int Paeth(int a, int b, int c)
        {
            int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
            return pa <= pb && pa <= pc ? a : pb <= pc ? b : c;
        }

        static void WriteChunk(Stream s, string type, byte[] body)
        {
            var head = new byte[8];
            WriteInt(head, 0, body.Length);
            System.Text.Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
            s.Write(head, 0, 8);
            s.Write(body, 0, body.Length);
            uint crc = 0xffffffff;
            foreach (var b in new ArraySegment<byte>(head, 4, 4)) crc = Crc(crc, b);
            foreach (var b in body) crc = Crc(crc, b);
            var tail = new byte[4];
            WriteInt(tail, 0, (int)~crc);
            s.Write(tail, 0, 4);
        }

        static uint Crc(uint crc, byte b)
        {
            crc ^= b;
            for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xedb88320 ^ (crc >> 1) : crc >> 1;
            return crc;
        }

        static void WriteInt(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
        static int ReadInt(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
    }
}
