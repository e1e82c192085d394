/*
 * Builds the protobuf file descriptor for FIZZSearchTypeEnumP from an embedded serialized blob,
 * once, the first time the class is touched.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public static class FIZZPSearchTypeReflection {
  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  static FIZZPSearchTypeReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChVGSVpaUFNlYXJjaFR5cGUucHJvdG8qNQoTRklaWlNlYXJjaFR5cGVFbnVt",
          "UBIICgROT05FEAASCQoFVVNFUlMQARIJCgVST09NUxACYgZwcm90bzM="));
    // The descriptor has no file dependencies, and the null means it binds no message classes.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(new[] {typeof(global::FIZZSearchTypeEnumP), }, null));
  }
  #endregion

}
#endregion Designer generated code
