/*
 * Passes int, double and UTF-16 string values through named memory-mapped files, each value at
 * offset 0 of its own mapping named by key. The Get methods only open an existing mapping, so they
 * throw when nothing has created it yet. The Set methods open a mapping or, when opening fails for
 * any reason, create a new 4096-byte one. A mapping that a Set method created is not disposed, so
 * this process keeps its handle open, while one it only opened is disposed after the write.
 * Strings are zero-padded on write and trimmed of trailing zeros on read.
 */
using System;
using System.IO.MemoryMappedFiles;
using System.Text;

namespace elvanix
{
    internal class MT4SharedMemory
    {
        private const int BUFFER_SIZE = 4096;

        /// <summary>
        /// Reads the first four bytes of the mapping as an int; nothing records which type was
        /// written under a key.
        /// </summary>
        public static int GetInt(string key)
        {
            MemoryMappedFile mmf = MemoryMappedFile.OpenExisting(key);
            MemoryMappedViewAccessor accessor = mmf.CreateViewAccessor();
            int data = accessor.ReadInt32(0);
            accessor?.Dispose();
            mmf?.Dispose();
            return data;
        }
        public static double GetDouble(string key)
        {
            MemoryMappedFile mmf = MemoryMappedFile.OpenExisting(key);
            MemoryMappedViewAccessor accessor = mmf.CreateViewAccessor();
            double data = accessor.ReadDouble(0);
            accessor.Dispose();
            mmf.Dispose();
            return data;
        }
        /// <summary>
        /// Reads 4096 bytes, so the view must be at least that large. "EURUSD" written by SetString
        /// decodes to those six characters followed by zero characters, which TrimEnd removes.
        /// </summary>
        public static string GetString(string key)
        {
            MemoryMappedFile mmf = MemoryMappedFile.OpenExisting(key);
            MemoryMappedViewAccessor accessor = mmf.CreateViewAccessor();
            byte[] buffer = new byte[BUFFER_SIZE];
            accessor.ReadArray<byte>(0, buffer, 0, BUFFER_SIZE);
            string data = Encoding.Unicode.GetString(buffer).TrimEnd('\0');
            accessor.Dispose();
            mmf.Dispose();
            return data;
        }
        public static void SetInt(string key,int val)
        {
            bool CreateFlag = false;
            MemoryMappedFile mmf;
            try
            {
                mmf = MemoryMappedFile.OpenExisting(key);
            }
            catch
            {
                // Any failure to open, not only a missing mapping, leads to creating a new mapping
                // of BUFFER_SIZE bytes.
                mmf = MemoryMappedFile.CreateNew(key, BUFFER_SIZE);
                CreateFlag = true;
            }
            MemoryMappedViewAccessor accessor = mmf.CreateViewAccessor();
            accessor.Write(0, val);
            accessor.Dispose();
            // The created mapping is left undisposed, so its handle stays open in this process
            // after the method returns.
            if (!CreateFlag)
            {
                mmf.Dispose();
            }
        }
        public static void SetDouble(string key, double val)
        {
            bool CreateFlag = false;
            MemoryMappedFile mmf;
            try
            {
                mmf = MemoryMappedFile.OpenExisting(key);
            }
            catch
            {
                mmf = MemoryMappedFile.CreateNew(key, BUFFER_SIZE);
                CreateFlag = true;
            }
            MemoryMappedViewAccessor accessor = mmf.CreateViewAccessor();
            accessor.Write(0, val);
            accessor.Dispose();
            if (!CreateFlag)
            {
                mmf.Dispose();
            }
        }
        public static void SetString(string key, string val)
        {
            bool CreateFlag = false;
            MemoryMappedFile mmf;
            try
            {
                mmf = MemoryMappedFile.OpenExisting(key);
            }
            catch
            {
                mmf = MemoryMappedFile.CreateNew(key, BUFFER_SIZE);
                CreateFlag = true;
            }
            MemoryMappedViewAccessor accessor = mmf.CreateViewAccessor();

            // UTF-16 takes two bytes per character, plus one terminator byte. "EURUSD" takes 13
            // bytes, and at most 2047 characters fit in 4096. The rest of the buffer is written as
            // zeros, so no tail of a longer earlier value is left behind.
            byte[] data = Encoding.Unicode.GetBytes(val);
            // The buffer is 4096 bytes unless the string plus its terminator needs more, and that
            // is the case the length check below rejects. For example, 2048 characters give 4096
            // data bytes and a 4097-byte buffer.
            byte[] buffer = new byte[Math.Max(data.Length + 1, BUFFER_SIZE)];
            Array.Copy(data, buffer, data.Length);
            buffer[data.Length] = 0; // Null terminator

            if (buffer.Length > BUFFER_SIZE)
            {
                // Both the view and the mapping are disposed before throwing, including a mapping
                // that was just created here.
                accessor.Dispose();
                mmf.Dispose();
                throw new ArgumentException("The string is too long to fit in the shared memory buffer.");
            }

            accessor.WriteArray<byte>(0, buffer, 0, buffer.Length);
            accessor.Dispose();
            if (!CreateFlag)
            {
                mmf.Dispose();
            }
        }
    }
}
