/*
 * Round-trips a file's bytes through BinaryFormatterHelper and prints whether they come back
 * unchanged.
 */
using System;
using System.IO;
using System.Linq;
using CSharpLibrary;

var input = File.ReadAllBytes(args[0]);
var output = BinaryFormatterHelper.Deserialize(BinaryFormatterHelper.Serialize(input));
Console.WriteLine(output != null && output.SequenceEqual(input) ? "Bytes match." : "Bytes differ.");
