#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

/// <summary>Ack
/// Update Custom Room Options Ack
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public sealed class FIZZUpdateCustomRoomOptionsAckP : pb::IMessage<FIZZUpdateCustomRoomOptionsAckP> {
  /// <summary>
  /// Reply to a custom room options update. Fields left at their default (false, zero, empty
  /// string, empty list) are never written, so a receiver cannot tell an unset field from one set
  /// to its default.
  /// </summary>
  private static readonly pb::MessageParser<FIZZUpdateCustomRoomOptionsAckP> _parser = new pb::MessageParser<FIZZUpdateCustomRoomOptionsAckP>(() => new FIZZUpdateCustomRoomOptionsAckP());
  /// <summary>
  /// Tag 10 is field 1 with wire type 2 (1 &lt;&lt; 3 | 2), so each warning is written as a
  /// length-prefixed message.
  /// </summary>
  private static readonly pb::FieldCodec<global::FIZZWarningP> _repeated_warning_codec
      = pb::FieldCodec.ForMessage(10, global::FIZZWarningP.Parser);
  private readonly pbc::RepeatedField<global::FIZZWarningP> warning_ = new pbc::RepeatedField<global::FIZZWarningP>();
  /// <summary>Field number for the "warning" field.</summary>
  public const int WarningFieldNumber = 1;

  /// <summary>Field number for the "status" field.</summary>
  public const int StatusFieldNumber = 2;
  private bool status_;

  /// <summary>Field number for the "errorCode" field.</summary>
  public const int ErrorCodeFieldNumber = 3;
  private global::FIZZErrorCodesP errorCode_ = 0;

  /// <summary>Field number for the "errorMsg" field.</summary>
  public const int ErrorMsgFieldNumber = 4;
  private string errorMsg_ = "";
  
  /// <summary>Constructor</summary>
  public FIZZUpdateCustomRoomOptionsAckP() {
  }

  /// <summary>Copy Constructor</summary>
  public FIZZUpdateCustomRoomOptionsAckP(FIZZUpdateCustomRoomOptionsAckP other) : this() {
    // The warning list is cloned so the copy and the source do not share one list. Strings are
    // immutable and can be shared.
    warning_ = other.warning_.Clone();
    status_ = other.status_;
    errorCode_ = other.errorCode_;
    errorMsg_ = other.errorMsg_;
  }

  /// <summary>Message descriptor</summary>
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  /// <summary>Message parser</summary>
  public static pb::MessageParser<FIZZUpdateCustomRoomOptionsAckP> Parser { get { return _parser; } }

  /// <summary>Message descriptor</summary>
  public static pbr::MessageDescriptor Descriptor {
    get { return global::FIZZPUpdateCustomRoomOptionsReflection.Descriptor.MessageTypes[1]; }
  }

  /// <summary>Implementation of Clone</summary>
  public FIZZUpdateCustomRoomOptionsAckP Clone() {
    return new FIZZUpdateCustomRoomOptionsAckP(this);
  }

  public pbc::RepeatedField<global::FIZZWarningP> Warning {
    get { return warning_; }
  }

  public bool Status {
    get { return status_; }
    set {
      status_ = value;
    }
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
      // Null is rejected with an exception. Use an empty string for no message.
      errorMsg_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Implementation of Equals</summary>
  public override bool Equals(object other) {
    return Equals(other as FIZZUpdateCustomRoomOptionsAckP);
  }
  /// <summary>Parameter message to compare to</summary>
  public bool Equals(FIZZUpdateCustomRoomOptionsAckP other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Lists are compared element by element in order, so the same warnings in a different order
    // make the messages unequal.
    if(!warning_.Equals(other.warning_)) return false;
    if (Status != other.Status) return false;
    if (ErrorCode != other.ErrorCode) return false;
    if (ErrorMsg != other.ErrorMsg) return false;
    return true;
  }

  /// <summary>
  /// Calculates a hashcode for the current data in FIZZUpdateCustomRoomOptionsAckP
  /// </summary>
  public override int GetHashCode() {
    int hash = 1;
    hash ^= warning_.GetHashCode();
    // Default values are skipped so the hash agrees with Equals for a message whose fields were
    // never set.
    if (Status != false) hash ^= Status.GetHashCode();
    if (ErrorCode != 0) hash ^= ErrorCode.GetHashCode();
    if (ErrorMsg.Length != 0) hash ^= ErrorMsg.GetHashCode();
    return hash;
  }

  /// <summary>
  /// Returns a string representation of this <c>FIZZUpdateCustomRoomOptionsAckP</c>.
  /// </summary>
  /// <returns>A string representation of this <c>FIZZUpdateCustomRoomOptionsAckP</c>.</returns>
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  /// <summary>
  /// Writes the given object data for the current FIZZUpdateCustomRoomOptionsAckP to the
  /// output stream.
  /// </summary>
  /// <param name="output">
  /// The stream to write to.
  /// </param>
  public void WriteTo(pb::CodedOutputStream output) {
    warning_.WriteTo(output, _repeated_warning_codec);
    if (Status != false) {
      output.WriteRawTag(16);
      output.WriteBool(Status);
    }
    if (ErrorCode != 0) {
      output.WriteRawTag(24);
      output.WriteEnum((int) ErrorCode);
    }
    if (ErrorMsg.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(ErrorMsg);
    }
  }

  /// <summary>
  /// Computes the size of the encoded value of the current FIZZUpdateCustomRoomOptionsAckP.
  /// </summary>
  /// <returns>
  /// The number of bytes required to write the current FIZZUpdateCustomRoomOptionsAckP to
  /// the output stream.
  /// </returns>
  public int CalculateSize() {
    int size = 0;
    size += warning_.CalculateSize(_repeated_warning_codec);
    if (Status != false) {
      // One byte is for tag 16 and one for the bool varint, so a true status adds exactly 2 bytes.
      size += 1 + 1;
    }
    if (ErrorCode != 0) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ErrorCode);
    }
    if (ErrorMsg.Length != 0) {
      // ComputeStringSize counts the length prefix and the UTF-8 bytes. For example, "abc" gives 1
      // + 1 + 3 = 5 bytes.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMsg);
    }
    return size;
  }

  /// <summary>
  /// Merges another <c>FIZZUpdateCustomRoomOptionsAckP</c> into this one, overwriting any singular fields
  /// with the values in the other.
  /// </summary>
  /// <param name="other">
  /// Object to merge data from
  /// </param>
  public void MergeFrom(FIZZUpdateCustomRoomOptionsAckP other) {
    if (other == null) {
      return;
    }
    // Warnings are appended, not replaced. The singular fields below change only when the other
    // value is not its default, so a merge can never reset Status to false or clear ErrorMsg.
    warning_.Add(other.warning_);
    if (other.Status != false) {
      Status = other.Status;
    }
    if (other.ErrorCode != 0) {
      ErrorCode = other.ErrorCode;
    }
    if (other.ErrorMsg.Length != 0) {
      ErrorMsg = other.ErrorMsg;
    }
  }

  /// <summary>
  /// Parses the data in input into the current
  /// <c>FIZZUpdateCustomRoomOptionsAckP</c>.
  /// </summary>
  /// <param name="input">
  /// Input stream to parse the data from
  /// </param>
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at end of input. Unknown tags are skipped and dropped, so they are lost if
    // this message is written again.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 10: {
          warning_.AddEntriesFrom(input, _repeated_warning_codec);
          break;
        }
        case 16: {
          Status = input.ReadBool();
          break;
        }
        case 24: {
          // The number is cast without a range check, so an error code this build does not define
          // is kept as its raw integer.
          errorCode_ = (global::FIZZErrorCodesP) input.ReadEnum();
          break;
        }
        case 34: {
          ErrorMsg = input.ReadString();
          break;
        }
      }
    }
  }
}

#endregion Designer generated code
