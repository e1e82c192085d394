/*
 * Builds, once per process, the protobuf file descriptor for the join-room request and
 * acknowledgement messages, so those message classes can look up their own descriptors by index.
 * The static constructor decodes the embedded descriptor bytes, links them to four dependency
 * descriptors, and ties each message type to its CLR class, parser and property names. Callers
 * reach the result only through the Descriptor property.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

/// <summary>Holder for reflection information generated from FIZZPUpdateJoinRoomRequests.proto</summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public static class FIZZPUpdateJoinRoomRequestsReflection {

  #region Descriptor
  /// <summary>File descriptor for FIZZPUpdateJoinRoomRequests.proto</summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  /// <summary>
  /// Assigned only in the static constructor, so it is set before any read through Descriptor.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  static FIZZPUpdateJoinRoomRequestsReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "CiFGSVpaUFVwZGF0ZUpvaW5Sb29tUmVxdWVzdHMucHJvdG8aE0ZJWlpQVXNl",
          "clJvb20ucHJvdG8aHEZJWlpQUm9vbVJlcXVlc3RTdGF0dXMucHJvdG8aEkZJ",
          "WlpQV2FybmluZy5wcm90bxoVRklaWlBFcnJvckNvZGVzLnByb3RvIk0KGkZJ",
          "WlpVcGRhdGVKb2luUm9vbVJlcXVlc3RQEg0KBXRva2VuGAEgASgJEiAKCHJl",
          "cXVlc3RzGAIgAygLMg4uRklaWlVzZXJSb29tUCKoAQoWRklaWlVwZGF0ZUpv",
          "aW5Sb29tQWNrUBIOCgZzdGF0dXMYASABKAgSJwoGcmVzdWx0GAIgAygLMhcu",
          "RklaWlJvb21SZXF1ZXN0U3RhdHVzUBIjCgllcnJvckNvZGUYAyABKA4yEC5G",
          "SVpaRXJyb3JDb2Rlc1ASEAoIZXJyb3JNc2cYBCABKAkSHgoHd2FybmluZxgF",
          "IAMoCzINLkZJWlpXYXJuaW5nUGIGcHJvdG8z"));
    // The order of the two GeneratedClrTypeInfo entries fixes the MessageTypes indexes: 0 is the
    // request and 1 is the ack. These match the indexes that each message's Descriptor property
    // reads.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::FIZZPUserRoomReflection.Descriptor, global::FIZZPRoomRequestStatusReflection.Descriptor, global::FIZZPWarningReflection.Descriptor, global::FIZZPErrorCodesReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::FIZZUpdateJoinRoomRequestP), global::FIZZUpdateJoinRoomRequestP.Parser, new[]{ "Token", "Requests" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::FIZZUpdateJoinRoomAckP), global::FIZZUpdateJoinRoomAckP.Parser, new[]{ "Status", "Result", "ErrorCode", "ErrorMsg", "Warning" }, null, null, null)
        }));
  }
  #endregion
}

#endregion Designer generated code
