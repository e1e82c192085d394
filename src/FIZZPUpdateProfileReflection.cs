/*
 * Builds the protobuf file descriptor for a profile-update request message and its acknowledgement
 * message, then exposes it through a read-only property. The static constructor decodes embedded
 * serialized descriptor bytes and links them to four dependency descriptors, whose Descriptor
 * properties are read during construction. Generated type info ties each message's CLR type and
 * parser to its property names.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public static class FIZZPUpdateProfileReflection {

  #region Descriptor
  /// <summary>
  /// Any access first runs the static constructor, so the backing field is assigned before it is
  /// returned.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// Runs at most once per application domain; an exception here surfaces as a
  /// TypeInitializationException on every later access.
  /// </summary>
  static FIZZPUpdateProfileReflection() {
    // The concatenated base64 text is decoded into raw descriptor bytes; malformed text throws
    // FormatException.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChhGSVpaUFVwZGF0ZVByb2ZpbGUucHJvdG8aEkZJWlpQV2FybmluZy5wcm90",
          "bxoXRklaWlBQcmVzZW5jZUVudW0ucHJvdG8aEkZJWlpQV3JhcHBlci5wcm90",
          "bxoVRklaWlBFcnJvckNvZGVzLnByb3RvIuwBChlGSVpaVXBkYXRlUHJvZmls",
          "ZVJlcXVlc3RQEg0KBXRva2VuGAEgASgJEh0KBmF2YXRhchgCIAEoCzINLlN0",
          "cmluZ1ZhbHVlUBIbCgRuaWNrGAMgASgLMg0uU3RyaW5nVmFsdWVQEh0KBnN0",
          "YXR1cxgEIAEoCzINLlN0cmluZ1ZhbHVlUBIkCghwcmVzZW5jZRgFIAEoDjIS",
          "LkZJWlpQcmVzZW5jZUVudW1QEiYKD3ByaXZhY3lTZXR0aW5ncxgGIAEoCzIN",
          "LlN0cmluZ1ZhbHVlUBIXCg9jbGllbnRUaW1lc3RhbXAYByABKAkifgoVRkla",
          "WlVwZGF0ZVByb2ZpbGVBY2tQEh4KB3dhcm5pbmcYASADKAsyDS5GSVpaV2Fy",
          "bmluZ1ASDgoGc3RhdHVzGAIgASgIEiMKCWVycm9yQ29kZRgDIAEoDjIQLkZJ",
          "WlpFcnJvckNvZGVzUBIQCghlcnJvck1zZxgEIAEoCWIGcHJvdG8z"));
    // Each property-name array lines up with its message's fields, in order; the three nulls mean
    // no oneofs, nested types or enums.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { FIZZPWarningReflection.Descriptor, FIZZPPresenceEnumReflection.Descriptor, FIZZPWrapperReflection.Descriptor, FIZZPErrorCodesReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::FIZZUpdateProfileRequestP), global::FIZZUpdateProfileRequestP.Parser, new[]{ "Token", "Avatar", "Nick", "Status", "Presence", "PrivacySettings", "ClientTimestamp" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::FIZZUpdateProfileAckP), global::FIZZUpdateProfileAckP.Parser, new[]{ "Warning", "Status", "ErrorCode", "ErrorMsg" }, null, null, null)
        }));
  }
  #endregion
}
#endregion


#endregion Designer generated code
