/*
 * Reads a whole file into a byte array asynchronously, sizing the buffer from the stream length
 * and opening it read-only while still letting other readers share it.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;

class AsyncFileReader
{
    
    public static async Task<byte[]> ReadFileAsync(string filePath)
    {
        byte[] imageBytes;

        using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read, 4096, true))
        {
            imageBytes = new byte[fileStream.Length];
            await fileStream.ReadAsync(imageBytes, 0, (int)fileStream.Length);
        }

        return imageBytes;
    }
}
