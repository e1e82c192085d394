/*
 * Builds, on first use, the protobuf file descriptor for nine single-field wrapper messages and
 * exposes it through Descriptor. The nine are Double, Float, Int64, UInt64, Int32, UInt32, Bool,
 * String and Bytes, each with one Value property. The static constructor joins the base64 chunks,
 * decodes them and passes the bytes to FileDescriptor.FromGeneratedCode with no dependencies. Each
 * GeneratedClrTypeInfo ties one wrapper class and its Parser to a message in those bytes. The
 * class constructor runs before any static member is read, so Descriptor is never null when
 * accessed.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
/// <summary>
/// Wrappers for primitive (non-message) types.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public static class FIZZPWrapperReflection {

  #region Descriptor
  /// <summary>
  /// Returns the single shared descriptor that the static constructor built.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  static pbr::FileDescriptor descriptor;

  static FIZZPWrapperReflection() {
    // string.Concat only rejoins the base64 text that is split across source lines. The split
    // points carry no meaning, and any change to the text changes the decoded descriptor.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
      "ChJGSVpaUFdyYXBwZXIucHJvdG8iHQoMRG91YmxlVmFsdWVQEg0KBXZhbHVl",
      "GAEgASgBIhwKC0Zsb2F0VmFsdWVQEg0KBXZhbHVlGAEgASgCIhwKC0ludDY0",
      "VmFsdWVQEg0KBXZhbHVlGAEgASgDIh0KDFVJbnQ2NFZhbHVlUBINCgV2YWx1",
      "ZRgBIAEoBCIcCgtJbnQzMlZhbHVlUBINCgV2YWx1ZRgBIAEoBSIdCgxVSW50",
      "MzJWYWx1ZVASDQoFdmFsdWUYASABKA0iGwoKQm9vbFZhbHVlUBINCgV2YWx1",
      "ZRgBIAEoCCIdCgxTdHJpbmdWYWx1ZVASDQoFdmFsdWUYASABKAkiHAoLQnl0",
      "ZXNWYWx1ZVASDQoFdmFsdWUYASABKAxiBnByb3RvMw=="));
    // Entries match the descriptor's messages by index. Reordering this list without changing the
    // bytes would attach each wrapper type and parser to the wrong message.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::DoubleValueP), global::DoubleValueP.Parser, new[]{ "Value" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::FloatValueP), global::FloatValueP.Parser, new[]{ "Value" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Int64ValueP), global::Int64ValueP.Parser, new[]{ "Value" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::UInt64ValueP), global::UInt64ValueP.Parser, new[]{ "Value" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Int32ValueP), global::Int32ValueP.Parser, new[]{ "Value" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::UInt32ValueP), global::UInt32ValueP.Parser, new[]{ "Value" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::BoolValueP), global::BoolValueP.Parser, new[]{ "Value" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::StringValueP), global::StringValueP.Parser, new[]{ "Value" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::BytesValueP), global::BytesValueP.Parser, new[]{ "Value" }, null, null, null)
        }));
  }
  #endregion

}
#endregion Designer generated code
