/*
 * Holds small helpers for a MonoGame-style UI. MessageLog keeps a bounded queue of recent text
 * lines and draws them down the screen. ButtonHandlers groups the callbacks for each button state.
 * ResourceDecoder turns a stream with a short header into bytes: it can DES-decrypt the body,
 * inflate it, or do both, using static buffers that are shared under a lock. TextLabel is a
 * UiElement that adds one styled child label.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace App
{
    /// <summary>
    /// Keeps only the newest MaxEntries strings, oldest first; each Add overload enqueues and then
    /// drops the head once the count is over the limit, so with the default of 10 the eleventh Add
    /// removes the first entry.
    /// </summary>
    public sealed class MessageLog
    {
        private readonly Queue<string> Log;
        private readonly int MaxEntries;

        /// <summary>
        /// With MaxEntries of 0 or less, every Add enqueues and at once dequeues, so the log stays
        /// empty.
        /// </summary>
        public MessageLog(int MaxEntries = 10)
        {
            Log = new Queue<string>();
            this.MaxEntries = MaxEntries;
        }

        public void Clear()
        {
            Log.Clear();
        }

        public void Add(string Entry)
        {
            Log.Enqueue(Entry);

            if (Log.Count > MaxEntries)
            {
                Log.Dequeue();
            }
        }

        public void Add(bool Entry)
        {
            Log.Enqueue(Entry.ToString());

            if (Log.Count > MaxEntries)
            {
                Log.Dequeue();
            }
        }

        public void Add(int Entry)
        {
            Log.Enqueue(Entry.ToString());

            if (Log.Count > MaxEntries)
            {
                Log.Dequeue();
            }
        }

        public void Add(double Entry)
        {
            // "N3" gives three decimals with group separators for the current culture, so 1234.5
            // shows as "1,234.500" under en-US.
            Log.Enqueue(Entry.ToString("N3"));

            if (Log.Count > MaxEntries)
            {
                Log.Dequeue();
            }
        }

        /// <summary>
        /// Lines start 132 pixels (six rows of 22) below Pos and step down 22 each, oldest at the
        /// top; with 10 entries the last line sits at Pos.Y + 330.
        /// </summary>
        public void Draw(SpriteBatch SB, Vector2 Pos, SpriteFont Font)
        {
            int Offset = 6 * 22;

            foreach (string S in Log)
            {
                SB.DrawString(Font, S, new Vector2(Pos.X, Pos.Y + Offset), Color.White, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.None, 0.0f);
                Offset += 22;
            }
        }
    }

    /// <summary>
    /// Hovered and Unhovered are aliases that read and write the same delegates as MouseOver and
    /// MouseLeave, so setting one replaces the other. Being a struct, each copy holds its own
    /// handler set.
    /// </summary>
    internal struct ButtonHandlers
    {
        public Action Clicked { get; set; }
        public Action MouseOver { get; set; }
        public Action MouseLeave { get; set; }
        public Action Idle { get; set; }
        public Action Pressed { get; set; }
        public Action Released { get; set; }
        public Action Hovered { get => MouseOver; set => MouseOver = value; }
        public Action Unhovered { get => MouseLeave; set => MouseLeave = value; }
    }

    /// <summary>
    /// All state is static, so the decode buffers are shared by every caller; Decrypt takes the
    /// lock for that reason.
    /// </summary>
    internal sealed class ResourceDecoder
    {
        private static readonly object locker;
        private static readonly int maxReadLength;
        private static readonly int minReadLength;
        private static readonly MemoryStream manifestMemoryStream;
        private static readonly MemoryStream compressionMemoryStream;
        private static readonly byte PaddingLeft;

        static ResourceDecoder()
        {
            compressionMemoryStream = manifestMemoryStream = null;
            maxReadLength = int.MaxValue;
            minReadLength = int.MinValue;
            manifestMemoryStream = new MemoryStream(0);
            compressionMemoryStream = new MemoryStream(0);
            locker = new object();
        }

        private static string GetAssemblySimpleName(System.Reflection.Assembly asm)
        {
            string name = asm.FullName;
            int com = name.IndexOf(',');
            if (com >= 0)
            {
                name = name.Substring(0, com);
            }
            return name;
        }

        private static byte[] GetPublicKeyTokenFromAssembly(System.Reflection.Assembly asm)
        {
            try
            {
                string fn = asm.FullName;
                int index = fn.IndexOf("PublicKeyToken=");
                if (index < 0)
                {
                    index = fn.IndexOf("publickeytoken=");
                }

                if (index < 0)
                {
                    return null;
                }

                // The 15 skipped characters are the length of "PublicKeyToken=". A value starting
                // with 'n' is "null", meaning the assembly is unsigned.
                index += 15;
                if (fn[index] == 'n' || fn[index] == 'N')
                {
                    return null;
                }

                // The 16 hex digits are parsed into a long; on little-endian hosts GetBytes yields
                // the bytes reversed, and Array.Reverse puts them back in text order, so
                // "0123456789abcdef" becomes 01 23 45 67 89 AB CD EF. Any parse or index error is
                // swallowed and gives null.
                string val = fn.Substring(index, 16);
                long Val = long.Parse(val, System.Globalization.NumberStyles.HexNumber);
                var b = BitConverter.GetBytes(Val);
                Array.Reverse(b);
                return b;
            }
            catch { }

            return null;
        }

        internal static byte[] Decrypt(Stream stream)
        {
            byte[] array2;
            lock (locker)
            {
                array2 = DecryptStream(97L, stream);
            }
            return array2;
        }

        /// <summary>
        /// On HostProtectionException the decode is retried without taking the lock.
        /// </summary>
        internal static byte[] DecryptWithFallback(long PaddingLeft, Stream stream)
        {
            try
            {
                return Decrypt(stream);
            }
            catch (System.Security.HostProtectionException)
            {
                return DecryptStream(97L, stream);
            }
        }

        /// <summary>
        /// Reads three ignored bytes, then one flag byte that is bitwise inverted; bit 0x2 selects
        /// DES decryption and bit 0x8 selects deflate, applied in that order. A stored 0xF5 inverts
        /// to 0xFF0A, which sets both bits. At end of stream ReadByte's -1 inverts to 0, so no
        /// stage runs.
        /// </summary>
        internal static byte[] DecryptStream(long PaddingLeft, Stream stream)
        {
            MemoryStream retval = null;

            for (int i = 1; i < 4; i++)
            {
                int t = stream.ReadByte();
            }

            ushort keyLength = (ushort)stream.ReadByte();
            keyLength = (ushort)~keyLength;
            if ((keyLength & 0x2) != 0)
            {
                var provider = new System.Security.Cryptography.DESCryptoServiceProvider();

                // The next 8 bytes are the key and the 8 after them the IV; an IV of all zeros is
                // replaced by the executing assembly's public key token.
                byte[] buf = new byte[8];
                int berr = stream.Read(buf, 0, 8);
                provider.Key = buf;

                byte[] iv = new byte[8];
                int ierr = stream.Read(iv, 0, 8);

                bool fl = true;
                foreach (var b in iv)
                {
                    if (b != 0)
                    {
                        fl = false;
                        break;
                    }
                }

                if (fl)
                {
                    iv = GetPublicKeyTokenFromAssembly(System.Reflection.Assembly.GetExecutingAssembly());
                }
                provider.IV = iv;

                if (manifestMemoryStream == null)
                {
                    manifestMemoryStream.Capacity =
                        maxReadLength == int.MaxValue ? (int)stream.Length : maxReadLength;
                }
                manifestMemoryStream.Position = 0;

                var dtr = provider.CreateDecryptor();
                int codeLength = dtr.OutputBlockSize;
                int blockLength = dtr.InputBlockSize;

                byte[] inBuf = new byte[blockLength];
                byte[] outBuf = new byte[codeLength];

                int currentPos = (int)stream.Position;

                // Full blocks are transformed while more than one block remains, so the last block
                // always reaches TransformFinalBlock, which removes the padding. With 8-byte
                // blocks, data from offset 20 to length 60 runs the loop at 20, 28, 36 and 44,
                // leaving 52..60 as the final block.
                while (currentPos + blockLength < stream.Length)
                {
                    int count = stream.Read(inBuf, 0, blockLength);
                    int items = dtr.TransformBlock(inBuf, 0, blockLength, outBuf, 0);
                    manifestMemoryStream.Write(outBuf, 0, items);
                    currentPos += blockLength;
                }
                int rem = stream.Read(inBuf, 0, (int)(stream.Length - currentPos));
                byte[] enc = dtr.TransformFinalBlock(inBuf, 0, (int)(stream.Length - currentPos));
                manifestMemoryStream.Write(enc, 0, enc.Length);

                retval = manifestMemoryStream;
                retval.Position = 0;
                // Rewinding and swapping the source makes the deflate step below read the
                // decrypted bytes and not the raw input.
                stream = manifestMemoryStream;
            }

            if ((keyLength & 0x8) != 0)
            {
                if (compressionMemoryStream == null)
                {
                    compressionMemoryStream.Capacity =
                        minReadLength == int.MinValue ? (int)stream.Length * 2 : minReadLength;
                }
                compressionMemoryStream.Position = 0;
                var ds = new System.IO.Compression.DeflateStream(stream, System.IO.Compression.CompressionMode.Decompress);

                const int size = 1000;

                byte[] buffer = new byte[size];
                int rd;
                // Inflates in 1000-byte chunks and stops after the first read that returns fewer
                // than 1000 bytes.
                do
                {
                    rd = ds.Read(buffer, 0, size);
                    if (rd > 0)
                    {
                        compressionMemoryStream.Write(buffer, 0, rd);
                    }
                }
                while (rd >= size);
                retval = compressionMemoryStream;

            }

            // With neither flag set, the rest of the input after the four header bytes is returned
            // as is; the checked cast throws OverflowException if that length exceeds
            // int.MaxValue.
            if (retval == null)
            {
                byte[] b = new byte[checked((int)(stream.Length - stream.Position))];
                int err = stream.Read(b, 0, b.Length);
                return b;
            }

            return retval.ToArray();
        }
    }

    /// <summary>
    /// The constructor passes size, position, background, scale and tag to UiElement, then adds an
    /// ImageWithLabel at zero offset whose black text comes from string resource 2385, drawn in the
    /// parent's font.
    /// </summary>
    internal sealed class TextLabel : UiElement
    {
        public TextLabel(WindowManager Parent, int Width, int Height, Vector2 Position, string Text = "", Texture2D Background = null, float Scale = 1.0f, string Tag = "")
            : base(Parent, Width, Height, Position, Background, Scale, Tag)
        {
            AddChild(new ImageWithLabel(this, 0, 0, Vector2.Zero, new StyledText(StringResources.ReadString(2385), Parent.Font) { Color = Color.Black }, null, ""));
        }

        internal ImageWithLabel Title { get; set; }
    }
}
