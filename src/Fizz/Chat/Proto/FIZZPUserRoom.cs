/*
 * Defines a protocol buffer message for a user's room record, along with the reflection class that
 * holds its file descriptor. FIZZPUserRoomReflection decodes embedded descriptor bytes in its
 * static constructor, links them to the room-status enum file they depend on, and registers
 * FIZZUserRoomP with its parser and nineteen property names. FIZZUserRoomP stores each field in a
 * private backing field with a proto3-style default. Its string setters reject null, and Clone
 * builds an independent copy through the copy constructor.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Fizz.Chat.Proto {

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static class FIZZPUserRoomReflection {

    #region Descriptor
    /// <summary>
    /// Assigned once by the static constructor, which the runtime runs before any static member of
    /// this class is first used.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }

    /// <summary>
    /// The Base64 text is joined and decoded here. A decoding failure throws FormatException and
    /// leaves the class's type initializer failed for the rest of the process.
    /// </summary>
    static FIZZPUserRoomReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChNGSVpaUFVzZXJSb29tLnByb3RvGhlGSVpaUFJvb21zdGF0dXNFbnVtLnBy",
            "b3RvIoQDCg1GSVpaVXNlclJvb21QEg8KB3Jvb21faWQYASABKAkSDAoEbmFt",
            "ZRgCIAEoCRIQCghzZXR0aW5ncxgDIAEoCRINCgVyb2xlcxgEIAEoCRIPCgdv",
            "cHRpb25zGAUgASgJEiAKBnN0YXR1cxgGIAEoDjIQLkZJWlpSb29tU3RhdHVz",
            "UBIOCgZpc211dGUYByABKAgSEwoLYXBwX3VzZXJfaWQYCCABKAkSDAoEdHlw",
            "ZRgJIAEoDRISCgppc19kZWxldGVkGAogASgIEg4KBmF2YXRhchgLIAEoCRIR",
            "Cgl1c2VybGltaXQYDCABKA0SGQoRb3duZXJfdXNlcl9hcHBfaWQYDSABKAkS",
            "IAoYY2xpZW50X3VwZGF0ZWRfdGltZXN0YW1wGA4gASgJEhUKDWludml0ZWRf",
            "YnlfaWQYDyABKAkSDwoHY3JlYXRlZBgQIAEoCRIPCgd1cGRhdGVkGBEgASgJ",
            "EgoKAmlkGBIgASgJEhQKDHJvb21fbWV0YV9pZBgTIAEoCWIGcHJvdG8z"));
      // FIZZPRoomstatusEnumReflection.Descriptor is read while building the dependency array,
      // which forces the status enum's file to be built before this one that refers to it. Each of
      // the nineteen names is paired by position with a field as declared in the descriptor, so
      // the array must stay aligned with the properties below.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Fizz.Chat.Proto.FIZZPRoomstatusEnumReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Fizz.Chat.Proto.FIZZUserRoomP), global::Fizz.Chat.Proto.FIZZUserRoomP.Parser, new[]{ "RoomId", "Name", "Settings", "Roles", "Options", "Status", "Ismute", "AppUserId", "Type", "IsDeleted", "Avatar", "Userlimit", "OwnerUserAppId", "ClientUpdatedTimestamp", "InvitedById", "Created", "Updated", "Id", "RoomMetaId" }, null, null, null)
          }));
    }
    #endregion

  }

  #region Messages
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public sealed partial class FIZZUserRoomP : pb::IMessage<FIZZUserRoomP> {
    /// <summary>
    /// Each parse starts from a new instance made by the public constructor, so the parsed message
    /// begins with the defaults below and OnConstruction has already run.
    /// </summary>
    private static readonly pb::MessageParser<FIZZUserRoomP> _parser = new pb::MessageParser<FIZZUserRoomP>(() => new FIZZUserRoomP());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<FIZZUserRoomP> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The first entry in the file's message types is this class, since it is the single CLR type
      // registered in the static constructor above.
      get { return global::Fizz.Chat.Proto.FIZZPUserRoomReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FIZZUserRoomP() {
      // Calls the partial OnConstruction hook. Without an implementation elsewhere in the class,
      // the call compiles to nothing.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FIZZUserRoomP(FIZZUserRoomP other) : this() {
      roomId_ = other.roomId_;
      name_ = other.name_;
      settings_ = other.settings_;
      roles_ = other.roles_;
      options_ = other.options_;
      status_ = other.status_;
      ismute_ = other.ismute_;
      appUserId_ = other.appUserId_;
      type_ = other.type_;
      isDeleted_ = other.isDeleted_;
      avatar_ = other.avatar_;
      userlimit_ = other.userlimit_;
      ownerUserAppId_ = other.ownerUserAppId_;
      clientUpdatedTimestamp_ = other.clientUpdatedTimestamp_;
      invitedById_ = other.invitedById_;
      created_ = other.created_;
      updated_ = other.updated_;
      id_ = other.id_;
      roomMetaId_ = other.roomMetaId_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FIZZUserRoomP Clone() {
      return new FIZZUserRoomP(this);
    }

    /// <summary>Field number for the "room_id" field.</summary>
    public const int RoomIdFieldNumber = 1;
    /// <summary>
    /// Defaults to "" instead of null, following the proto3 default for strings.
    /// </summary>
    private string roomId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string RoomId {
      get { return roomId_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, keeping the invariant that string
        // fields are never null.
        roomId_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "settings" field.</summary>
    public const int SettingsFieldNumber = 3;
    private string settings_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Settings {
      get { return settings_; }
      set {
        settings_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "roles" field.</summary>
    public const int RolesFieldNumber = 4;
    private string roles_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Roles {
      get { return roles_; }
      set {
        roles_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "options" field.</summary>
    public const int OptionsFieldNumber = 5;
    private string options_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Options {
      get { return options_; }
      set {
        options_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "status" field.</summary>
    public const int StatusFieldNumber = 6;
    /// <summary>
    /// Starts at FIZZRoomStatusP.Acce. The setter stores any enum value, including ones outside the
    /// named members, without checking.
    /// </summary>
    private global::Fizz.Chat.Proto.FIZZRoomStatusP status_ = global::Fizz.Chat.Proto.FIZZRoomStatusP.Acce;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Fizz.Chat.Proto.FIZZRoomStatusP Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    /// <summary>Field number for the "ismute" field.</summary>
    public const int IsmuteFieldNumber = 7;
    /// <summary>
    /// A plain bool that defaults to false, so its setter needs no null check.
    /// </summary>
    private bool ismute_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Ismute {
      get { return ismute_; }
      set {
        ismute_ = value;
      }
    }

    /// <summary>Field number for the "app_user_id" field.</summary>
    public const int AppUserIdFieldNumber = 8;
    private string appUserId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string AppUserId {
      get { return appUserId_; }
      set {
        appUserId_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "type" field.</summary>
    public const int TypeFieldNumber = 9;
    /// <summary>
    /// Unsigned, so it cannot hold a negative number. It starts at 0, and the setter accepts any
    /// uint.
    /// </summary>
    private uint type_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Type {
      get { return type_; }
      set {
        type_ = value;
      }
    }

    /// <summary>Field number for the "is_deleted" field.</summary>
    public const int IsDeletedFieldNumber = 10;
    private bool isDeleted_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsDeleted {
      get { return isDeleted_; }
      set {
        isDeleted_ = value;
      }
    }

    /// <summary>Field number for the "avatar" field.</summary>
    public const int AvatarFieldNumber = 11;
    private string avatar_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Avatar {
      get { return avatar_; }
      set {
        avatar_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "userlimit" field.</summary>
    public const int UserlimitFieldNumber = 12;
    /// <summary>
    /// Also starts at 0. The setter applies no range or limit checks, so any value from 0 to
    /// uint.MaxValue is stored as given.
    /// </summary>
    private uint userlimit_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Userlimit {
      get { return userlimit_; }
      set {
        userlimit_ = value;
      }
    }

    /// <summary>Field number for the "owner_user_app_id" field.</summary>
    public const int OwnerUserAppIdFieldNumber = 13;
    private string ownerUserAppId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string OwnerUserAppId {
      get { return ownerUserAppId_; }
      set {
        ownerUserAppId_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "client_updated_timestamp" field.</summary>
    public const int ClientUpdatedTimestampFieldNumber = 14;
    /// <summary>
    /// The timestamp is kept as text, so its format is not validated and ordering values would
    /// compare characters rather than times.
    /// </summary>
    private string clientUpdatedTimestamp_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClientUpdatedTimestamp {
      get { return clientUpdatedTimestamp_; }
      set {
        clientUpdatedTimestamp_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "invited_by_id" field.</summary>
    public const int InvitedByIdFieldNumber = 15;
    private string invitedById_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string InvitedById {
      get { return invitedById_; }
      set {
        invitedById_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "created" field.</summary>
    public const int CreatedFieldNumber = 16;
    private string created_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Created {
      get { return created_; }
      set {
        created_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "updated" field.</summary>
    public const int UpdatedFieldNumber = 17;
    private string updated_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Updated {
      get { return updated_; }
      set {
        updated_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 18;
    /// <summary>
    /// Field number 18 identifies this field in the wire encoding, separate from room_id's number
    /// 1. Changing a field number breaks reading data encoded with the old one.
    /// </summary>
    private string id_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Id {
      get { return id_; }
      set {
        id_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "room_meta_id" field.</summary>
    public const int RoomMetaIdFieldNumber = 19;
    private string roomMetaId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string RoomMetaId {
      get { return roomMetaId_; }
      set {
        // The last field, number 19, which matches the last name in the reflection class's
        // property array.
        roomMetaId_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

  }

  #endregion

}

#endregion Designer generated code
