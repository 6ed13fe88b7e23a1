/*
 * Wraps a byte array in BinaryFormatter's format and unwraps it again, logging input and output
 * lengths to the console. Deserialize resolves types through a binder that admits only byte[].
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace CSharpLibrary
{
    public static class BinaryFormatterHelper
    {
        public static byte[] Serialize(byte[] bytes)
        {
            // A null argument throws NullReferenceException here, before anything is formatted.
            Console.WriteLine("C# Length of input bytes for serialization: " + bytes.Length);
            using (MemoryStream memoryStream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();

              formatter.Serialize(memoryStream, bytes);
              // ToArray returns the whole written buffer whatever the stream's position is.
              var serializedBytes = memoryStream.ToArray();
              Console.WriteLine("C# Length of output bytes after serialization: " + serializedBytes.Length);
              return serializedBytes;
            }
        }

        public static byte[] Deserialize(byte[] bytes)
        {
            Console.WriteLine("C# Length of input bytes: " + bytes.Length);
            using (MemoryStream memoryStream = new MemoryStream(bytes))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                // The binder must be set before Deserialize so that every type in the stream
                // resolves through it; its SerializationException propagates to the caller.
                formatter.Binder = new ByteArrayOnlyBinder();

              // With "as", a non-byte[] root yields null rather than a cast exception, and that
              // null is returned.
              var deserializedBytes = formatter.Deserialize(memoryStream) as byte[];
              if (deserializedBytes != null)
              {
                Console.WriteLine("C# Length of output bytes: " + deserializedBytes.Length);
              }
              else
              {
                Console.WriteLine("Deserialization returned null.");
              }
              return deserializedBytes;
            }
        }

        // Only a plain byte array may be read back; any other type in the stream is rejected.
        private sealed class ByteArrayOnlyBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Matching uses the full name "System.Byte[]" alone, so the assembly name is not
                // consulted.
                if (typeName == typeof(byte[]).FullName)
                {
                    return typeof(byte[]);
                }
                throw new SerializationException("Type not allowed: " + typeName);
            }
        }
    }
}
