#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

/// <summary>
/// Reply to a join request: overall Status, Result entries, an optional error code and message, and
/// warnings. Default values are not written, so a false Status never appears on the wire.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public sealed class FIZZUpdateJoinRoomAckP : pb::IMessage<FIZZUpdateJoinRoomAckP> {
  private static readonly pb::MessageParser<FIZZUpdateJoinRoomAckP> _parser = new pb::MessageParser<FIZZUpdateJoinRoomAckP>(() => new FIZZUpdateJoinRoomAckP());
  /// <summary>
  /// Tag 18 is field 2 and tag 42 is field 5 (5 &lt;&lt; 3 | 2). Both are length-delimited message
  /// records.
  /// </summary>
  private static readonly pb::FieldCodec<global::FIZZRoomRequestStatusP> _repeated_result_codec
      = pb::FieldCodec.ForMessage(18, global::FIZZRoomRequestStatusP.Parser);
  private static readonly pb::FieldCodec<global::FIZZWarningP> _repeated_warning_codec
      = pb::FieldCodec.ForMessage(42, global::FIZZWarningP.Parser);
  private readonly pbc::RepeatedField<global::FIZZRoomRequestStatusP> result_ = new pbc::RepeatedField<global::FIZZRoomRequestStatusP>();

  /// <summary>Field number for the "status" field.</summary>
  public const int StatusFieldNumber = 1;
  private bool status_;

  /// <summary>Field number for the "result" field.</summary>
  public const int ResultFieldNumber = 2;

  /// <summary>Field number for the "errorCode" field.</summary>
  public const int ErrorCodeFieldNumber = 3;
  private global::FIZZErrorCodesP errorCode_ = 0;

  /// <summary>Field number for the "errorMsg" field.</summary>
  public const int ErrorMsgFieldNumber = 4;
  private string errorMsg_ = "";

  /// <summary>Field number for the "warning" field.</summary>
  public const int WarningFieldNumber = 5;
  private readonly pbc::RepeatedField<global::FIZZWarningP> warning_ = new pbc::RepeatedField<global::FIZZWarningP>();
  
  /// <summary>Constructor</summary>
  public FIZZUpdateJoinRoomAckP() {
  }

  /// <summary>Copy Constructor</summary>
  public FIZZUpdateJoinRoomAckP(FIZZUpdateJoinRoomAckP other) : this() {
    status_ = other.status_;
    // Both lists are cloned. The remaining fields are values or immutable strings.
    result_ = other.result_.Clone();
    errorCode_ = other.errorCode_;
    errorMsg_ = other.errorMsg_;
    warning_ = other.warning_.Clone();
  }

  /// <summary>Message descriptor</summary>
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  /// <summary>Message parser</summary>
  public static pb::MessageParser<FIZZUpdateJoinRoomAckP> Parser { get { return _parser; } }

  /// <summary>Message descriptor</summary>
  public static pbr::MessageDescriptor Descriptor {
    get { return global::FIZZPUpdateJoinRoomRequestsReflection.Descriptor.MessageTypes[1]; }
  }

  /// <summary>Implementation of Clone</summary>
  public FIZZUpdateJoinRoomAckP Clone() {
    return new FIZZUpdateJoinRoomAckP(this);
  }

  public bool Status {
    get { return status_; }
    set {
      status_ = value;
    }
  }

  public pbc::RepeatedField<global::FIZZRoomRequestStatusP> Result {
    get { return result_; }
  }

  public global::FIZZErrorCodesP ErrorCode {
    get { return errorCode_; }
    set {
      errorCode_ = value;
    }
  }

  public string ErrorMsg {
    get { return errorMsg_; }
    set {
      errorMsg_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public pbc::RepeatedField<global::FIZZWarningP> Warning {
    get { return warning_; }
  }

  /// <summary>Implementation of Equals</summary>
  public override bool Equals(object other) {
    return Equals(other as FIZZUpdateJoinRoomAckP);
  }
  /// <summary>Parameter message to compare to</summary>
  public bool Equals(FIZZUpdateJoinRoomAckP other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Status != other.Status) return false;
    // Lists are compared element by element in order.
    if(!result_.Equals(other.result_)) return false;
    if (ErrorCode != other.ErrorCode) return false;
    if (ErrorMsg != other.ErrorMsg) return false;
    if(!warning_.Equals(other.warning_)) return false;
    return true;
  }

  /// <summary>
  /// Calculates a hashcode for the current data in FIZZUpdateJoinRoomAckP
  /// </summary>
  public override int GetHashCode() {
    int hash = 1;
    // Defaults are left out so an unset message hashes the same as one with fields explicitly set
    // to default.
    if (Status != false) hash ^= Status.GetHashCode();
    hash ^= result_.GetHashCode();
    if (ErrorCode != 0) hash ^= ErrorCode.GetHashCode();
    if (ErrorMsg.Length != 0) hash ^= ErrorMsg.GetHashCode();
    hash ^= warning_.GetHashCode();
    return hash;
  }

  /// <summary>
  /// Returns a string representation of this <c>FIZZUpdateJoinRoomAckP</c>.
  /// </summary>
  /// <returns>A string representation of this <c>FIZZUpdateJoinRoomAckP</c>.</returns>
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  /// <summary>
  /// Writes the given object data for the current FIZZUpdateJoinRoomAckP to the
  /// output stream.
  /// </summary>
  /// <param name="output">
  /// The stream to write to.
  /// </param>
  public void WriteTo(pb::CodedOutputStream output) {
    if (Status != false) {
      // Tag 8 is field 1 as a varint.
      output.WriteRawTag(8);
      output.WriteBool(Status);
    }
    // Fields are written in field number order. The parse loop switches on each tag, so it accepts
    // them in any order.
    result_.WriteTo(output, _repeated_result_codec);
    if (ErrorCode != 0) {
      output.WriteRawTag(24);
      output.WriteEnum((int) ErrorCode);
    }
    if (ErrorMsg.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(ErrorMsg);
    }
    warning_.WriteTo(output, _repeated_warning_codec);
  }

  /// <summary>
  /// Computes the size of the encoded value of the current FIZZUpdateJoinRoomAckP.
  /// </summary>
  /// <returns>
  /// The number of bytes required to write the current FIZZUpdateJoinRoomAckP to
  /// the output stream.
  /// </returns>
  public int CalculateSize() {
    int size = 0;
    if (Status != false) {
      size += 1 + 1;
    }
    size += result_.CalculateSize(_repeated_result_codec);
    if (ErrorCode != 0) {
      // An enum is a varint. For example, a code of 5 takes 1 + 1 = 2 bytes, and a negative code
      // takes 1 + 10.
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ErrorCode);
    }
    if (ErrorMsg.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMsg);
    }
    size += warning_.CalculateSize(_repeated_warning_codec);
    return size;
  }

  /// <summary>
  /// Merges another <c>FIZZUpdateJoinRoomAckP</c> into this one, overwriting any singular fields
  /// with the values in the other.
  /// </summary>
  /// <param name="other">
  /// Object to merge data from
  /// </param>
  public void MergeFrom(FIZZUpdateJoinRoomAckP other) {
    if (other == null) {
      return;
    }
    // Singular fields are taken only when not default, so a merge cannot turn Status back to
    // false. Result and Warning entries are appended.
    if (other.Status != false) {
      Status = other.Status;
    }
    result_.Add(other.result_);
    if (other.ErrorCode != 0) {
      ErrorCode = other.ErrorCode;
    }
    if (other.ErrorMsg.Length != 0) {
      ErrorMsg = other.ErrorMsg;
    }
    warning_.Add(other.warning_);
  }

  /// <summary>
  /// Parses the data in input into the current
  /// <c>FIZZUpdateJoinRoomAckP</c>.
  /// </summary>
  /// <param name="input">
  /// Input stream to parse the data from
  /// </param>
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        // A tag of 0 ends the loop at end of input. Unknown tags are skipped and discarded.
        default:
          input.SkipLastField();
          break;
        case 8: {
          Status = input.ReadBool();
          break;
        }
        case 18: {
          result_.AddEntriesFrom(input, _repeated_result_codec);
          break;
        }
        case 24: {
          // Unknown error code numbers are kept as raw integers without a range check.
          errorCode_ = (global::FIZZErrorCodesP) input.ReadEnum();
          break;
        }
        case 34: {
          ErrorMsg = input.ReadString();
          break;
        }
        case 42: {
          warning_.AddEntriesFrom(input, _repeated_warning_codec);
          break;
        }
      }
    }
  }
}

#endregion Designer generated code
