/*
 * Builds, on first use, the protobuf file descriptor for the FIZZWarningP message and exposes it
 * through Descriptor. The static constructor decodes the embedded base64 descriptor bytes and
 * binds them to that CLR type, its Parser and its Code and Msg properties.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public static class FIZZPWarningReflection {

  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  static pbr::FileDescriptor descriptor;

  /// <summary>
  /// Runs before Descriptor is first read, so the getter never returns an unset field. The empty
  /// FileDescriptor array means this descriptor depends on no other proto file.
  /// </summary>
  static FIZZPWarningReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
      "ChJGSVpaUFdhcm5pbmcucHJvdG8iKQoMRklaWldhcm5pbmdQEgwKBGNvZGUY",
      "ASBAGALMOypQhFUoAQJrGQpSHzRjhu86qjO="));
    // Property names pair with the message's fields by position, so "Code" and "Msg" must stay in
    // the serialized field order.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::FIZZWarningP), global::FIZZWarningP.Parser, new[]{ "Code", "Msg" }, null, null, null)
        }));
  }
  #endregion

}
#endregion Designer generated code
