/*
 * Defines a protocol buffer message for a user profile, along with the reflection class that holds
 * its file descriptor. FIZZPUserProfileReflection builds the descriptor once, in its static
 * constructor, from embedded serialized bytes and from the presence-enum file it depends on. It
 * then binds that descriptor to FIZZUserProfileP and to the message's parser. FIZZUserProfileP
 * exposes fifteen fields as properties. Its string setters reject null, so each string field holds
 * either "" or a value a caller assigned, and Clone copies every field through the copy
 * constructor.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Fizz.Chat.Proto {

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static class FIZZPUserProfileReflection {

    #region Descriptor
    /// <summary>
    /// Assigned only by the static constructor. The runtime runs that constructor before the first
    /// access to a static member, so Descriptor never returns an unset value.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }

    /// <summary>
    /// The descriptor bytes are Base64 text split across literals and joined before decoding.
    /// Malformed text makes FromBase64String throw FormatException, and that failure surfaces as a
    /// type initialization error on every later use of this class.
    /// </summary>
    static FIZZPUserProfileReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChZGSVpaUFVzZXJQcm9maWxlLnByb3RvGhdGSVpaUFByZXNlbmNlRW51bS5w",
            "cm90byLJAgoQRklaWlVzZXJQcm9maWxlUBIKCgJpZBgBIAEoCRIPCgd1cGRh",
            "dGVkGAIgASgJEg4KBmF2YXRhchgDIAEoCRIMCgRuaWNrGAQgASgJEg4KBnN0",
            "YXR1cxgFIAEoCRIkCghwcmVzZW5jZRgGIAEoDjISLkZJWlpQcmVzZW5jZUVu",
            "dW1QEgwKBHJvbGUYByABKAkSFAoMZml6el91c2VyX2lkGAggASgJEhgKEHBy",
            "aXZhY3lfc2V0dGluZ3MYCSABKAkSIAoYY2xpZW50X3VwZGF0ZWRfdGltZXN0",
            "YW1wGAogASgJEhcKD2FwcF9pbnRlcm5hbF9pZBgLIAEoCRIPCgdjcmVhdGVk",
            "GAwgASgJEhEKCWlzX2Jhbm5lZBgNIAEoCBIRCgliYW5uZWRfYnkYDiABKAkS",
            "FAoMaXNfYW5vbnltb3VzGA8gASgIYgZwcm90bzM="));
      // Reading FIZZPPresenceEnumReflection.Descriptor for the dependency array runs that class's
      // static constructor first, so the enum's file exists before this one refers to it. The
      // property names are paired by position with the message's fields as declared in the
      // descriptor, so reordering or renaming a property without updating this array breaks
      // reflection-based access.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Fizz.Chat.Proto.FIZZPPresenceEnumReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Fizz.Chat.Proto.FIZZUserProfileP), global::Fizz.Chat.Proto.FIZZUserProfileP.Parser, new[]{ "Id", "Updated", "Avatar", "Nick", "Status", "Presence", "Role", "FizzUserId", "PrivacySettings", "ClientUpdatedTimestamp", "AppInternalId", "Created", "IsBanned", "BannedBy", "IsAnonymous" }, null, null, null)
          }));
    }
    #endregion

  }

  #region Messages
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public sealed partial class FIZZUserProfileP : pb::IMessage<FIZZUserProfileP> {
    /// <summary>
    /// The factory gives the parser a fresh instance with default values for each parse. It goes
    /// through the public constructor, so OnConstruction runs for parsed messages as well.
    /// </summary>
    private static readonly pb::MessageParser<FIZZUserProfileP> _parser = new pb::MessageParser<FIZZUserProfileP>(() => new FIZZUserProfileP());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<FIZZUserProfileP> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is used because this message is the single CLR type registered for the file.
      // Reading it also triggers the reflection class's static constructor if that has not yet
      // run.
      get { return global::Fizz.Chat.Proto.FIZZPUserProfileReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FIZZUserProfileP() {
      // OnConstruction is a partial method. If no part of the class implements it, the call is
      // removed and construction only applies the field initializers.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FIZZUserProfileP(FIZZUserProfileP other) : this() {
      id_ = other.id_;
      updated_ = other.updated_;
      avatar_ = other.avatar_;
      nick_ = other.nick_;
      status_ = other.status_;
      presence_ = other.presence_;
      role_ = other.role_;
      fizzUserId_ = other.fizzUserId_;
      privacySettings_ = other.privacySettings_;
      clientUpdatedTimestamp_ = other.clientUpdatedTimestamp_;
      appInternalId_ = other.appInternalId_;
      created_ = other.created_;
      isBanned_ = other.isBanned_;
      bannedBy_ = other.bannedBy_;
      isAnonymous_ = other.isAnonymous_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FIZZUserProfileP Clone() {
      return new FIZZUserProfileP(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Starts as "" rather than null, which matches the proto3 default for strings.
    /// </summary>
    private string id_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Id {
      get { return id_; }
      set {
        // CheckNotNull throws ArgumentNullException for null, so the field is never null and a
        // value is cleared by assigning "".
        id_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "updated" field.</summary>
    public const int UpdatedFieldNumber = 2;
    private string updated_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Updated {
      get { return updated_; }
      set {
        updated_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "avatar" field.</summary>
    public const int AvatarFieldNumber = 3;
    private string avatar_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Avatar {
      get { return avatar_; }
      set {
        avatar_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "nick" field.</summary>
    public const int NickFieldNumber = 4;
    private string nick_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Nick {
      get { return nick_; }
      set {
        nick_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "status" field.</summary>
    public const int StatusFieldNumber = 5;
    private string status_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Status {
      get { return status_; }
      set {
        status_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "presence" field.</summary>
    public const int PresenceFieldNumber = 6;
    /// <summary>
    /// Starts at Pending. The setter stores any enum value without a check, including numbers that
    /// have no named member.
    /// </summary>
    private global::Fizz.Chat.Proto.FIZZPresenceEnumP presence_ = global::Fizz.Chat.Proto.FIZZPresenceEnumP.Pending;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Fizz.Chat.Proto.FIZZPresenceEnumP Presence {
      get { return presence_; }
      set {
        presence_ = value;
      }
    }

    /// <summary>Field number for the "role" field.</summary>
    public const int RoleFieldNumber = 7;
    private string role_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Role {
      get { return role_; }
      set {
        role_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "fizz_user_id" field.</summary>
    public const int FizzUserIdFieldNumber = 8;
    private string fizzUserId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FizzUserId {
      get { return fizzUserId_; }
      set {
        // Like every string setter here, this rejects null but accepts "" or any other text
        // without checking its format.
        fizzUserId_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "privacy_settings" field.</summary>
    public const int PrivacySettingsFieldNumber = 9;
    private string privacySettings_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PrivacySettings {
      get { return privacySettings_; }
      set {
        privacySettings_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "client_updated_timestamp" field.</summary>
    public const int ClientUpdatedTimestampFieldNumber = 10;
    private string clientUpdatedTimestamp_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClientUpdatedTimestamp {
      get { return clientUpdatedTimestamp_; }
      set {
        // The value is a string, so no timestamp format is enforced and ordering comparisons would
        // be textual.
        clientUpdatedTimestamp_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "app_internal_id" field.</summary>
    public const int AppInternalIdFieldNumber = 11;
    private string appInternalId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string AppInternalId {
      get { return appInternalId_; }
      set {
        appInternalId_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "created" field.</summary>
    public const int CreatedFieldNumber = 12;
    private string created_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Created {
      get { return created_; }
      set {
        created_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "is_banned" field.</summary>
    public const int IsBannedFieldNumber = 13;
    /// <summary>
    /// Defaults to false. The bool setters have no null check because value types cannot be null.
    /// </summary>
    private bool isBanned_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsBanned {
      get { return isBanned_; }
      set {
        isBanned_ = value;
      }
    }

    /// <summary>Field number for the "banned_by" field.</summary>
    public const int BannedByFieldNumber = 14;
    private string bannedBy_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string BannedBy {
      get { return bannedBy_; }
      set {
        bannedBy_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "is_anonymous" field.</summary>
    public const int IsAnonymousFieldNumber = 15;
    /// <summary>
    /// The final field, number 15, which is also the last name in the descriptor's property array.
    /// </summary>
    private bool isAnonymous_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsAnonymous {
      get { return isAnonymous_; }
      set {
        isAnonymous_ = value;
      }
    }

  }

  #endregion

}

#endregion Designer generated code
