/*
 * Tests BinaryFormatterHelper: a byte array survives a round trip, a stream holding a byte list
 * throws SerializationException, and a stream holding a string gives null.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using CSharpLibrary;
using Xunit;

public class BinaryFormatterHelperTests
{
    [Fact]
    public void BytesSurviveSerializeThenDeserialize()
    {
        var bytes = new byte[] { 0, 1, 255 };
        Assert.Equal(bytes, BinaryFormatterHelper.Deserialize(BinaryFormatterHelper.Serialize(bytes)));
    }

    [Fact]
    public void StreamOfAnotherTypeIsRefused()
    {
        Assert.Throws<SerializationException>(() => BinaryFormatterHelper.Deserialize(Write(new List<byte> { 1 })));
    }

    [Fact]
    public void StreamHoldingAStringGivesNull()
    {
        Assert.Null(BinaryFormatterHelper.Deserialize(Write("text")));
    }

    /// <summary>
    /// Serializes with a plain BinaryFormatter, bypassing the helper, so tests can hand Deserialize
    /// streams of other types.
    /// </summary>
    private static byte[] Write(object value)
    {
        using (var stream = new MemoryStream())
        {
            new BinaryFormatter().Serialize(stream, value);
            return stream.ToArray();
        }
    }
}
