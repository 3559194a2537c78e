#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api.Mission {

  /// <summary>Holder for reflection information generated from elraria/api/mission/nodes.proto</summary>
  public static class NodesReflection {

    #region Descriptor
    /// <summary>File descriptor for elraria/api/mission/nodes.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this property is a first access to the class, so the runtime runs the static
      // constructor before it. Once that constructor has finished without throwing, the value
      // returned here is the built descriptor and is never null. If construction threw, every
      // access here throws a TypeInitializationException that wraps the first error instead. The
      // runtime does not try the constructor again for the life of the process, so a bad
      // descriptor text shows up at the first access and on each access after it.
      get { return descriptor; }
    }
    /// <summary>
    /// Only the static constructor below writes this field, and it is read only through Descriptor.
    /// Nothing else in this class changes it afterwards, so every caller shares one descriptor
    /// instance. Message types that read their descriptor from this file therefore all see the same
    /// object.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The CLR runs this constructor at most once and holds back other threads that touch the class
    /// until it returns, so the descriptor is built once without explicit locking. It reads the
    /// Descriptor property of each dependency's reflection class, which initialises those classes
    /// first, in the order listed, so their message types exist before this file's imports are
    /// resolved. The outer GeneratedClrTypeInfo passes null for file-level enums and extensions, so
    /// this file registers only message types, together with the enums and nested messages that
    /// belong to them.
    /// </summary>
    static NodesReflection() {
      // The serialized descriptor is split into many short literals that string.Concat joins
      // before decoding; the pieces carry no meaning on their own and must stay in order.
      // Convert.FromBase64String throws FormatException if the joined text is not valid base64,
      // and that surfaces as a failed type initialisation on first use of the class. Any change to
      // the message definitions means replacing this whole text together with the type table
      // below, since the table is matched to the messages in these bytes by position.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ch5ib3NkeW4vYXBpL21pc3Npb24vbm9kZXMucHJvdG8SEmJvc2R5bi5hcGku",
            "bWlzc2lvbhoZZ29vZ2xlL3Byb3RvYnVmL2FueS5wcm90bxoeZ29vZ2xlL3By",
            "b3RvYnVmL2R1cmF0aW9uLnByb3RvGh5nb29nbGUvcHJvdG9idWYvd3JhcHBl",
            "cnMucHJvdG8aIGJvc2R5bi9hcGkvZG9ja2luZy9kb2NraW5nLnByb3RvGhli",
            "b3NkeW4vYXBpL2dlb21ldHJ5LnByb3RvGiBib3NkeW4vYXBpL3Nwb3RfY2Ft",
            "L2NhbWVyYS5wcm90bxohYm9zZHluL2FwaS9zcG90X2NhbS9sb2dnaW5nLnBy",
            "b3RvGh1ib3NkeW4vYXBpL3Nwb3RfY2FtL3B0ei5wcm90bxoeYm9zZHluL2Fw",
            "aS9yb2JvdF9jb21tYW5kLnByb3RvGhZib3NkeW4vYXBpL3Bvd2VyLnByb3Rv",
            "GiFib3NkeW4vYXBpL2RhdGFfYWNxdWlzaXRpb24ucHJvdG8aHGJvc2R5bi9h",
            "cGkvZGF0YV9idWZmZXIucHJvdG8aJGJvc2R5bi9hcGkvZ3JhcGhfbmF2L2dy",
            "YXBoX25hdi5wcm90bxoeYm9zZHluL2FwaS9ncmFwaF9uYXYvbmF2LnByb3Rv",
            "Gh1ib3NkeW4vYXBpL21pc3Npb24vdXRpbC5wcm90byLJAgoETm9kZRIMCgRu",
            "YW1lGAEgASgJEi8KCXVzZXJfZGF0YRgCIAEoCzIcLmJvc2R5bi5hcGkubWlz",
            "c2lvbi5Vc2VyRGF0YRIUCgxyZWZlcmVuY2VfaWQYAyABKAkSJAoEaW1wbBgE",
            "IAEoCzIULmdvb2dsZS5wcm90b2J1Zi5BbnlIABIYCg5ub2RlX3JlZmVyZW5j",
            "ZRgFIAEoCUgAEjYKEHBhcmFtZXRlcl92YWx1ZXMYBiADKAsyHC5ib3NkeW4u",
            "YXBpLm1pc3Npb24uS2V5VmFsdWUSLwoJb3ZlcnJpZGVzGAcgAygLMhwuYm9z",
            "ZHluLmFwaS5taXNzaW9uLktleVZhbHVlEjsKCnBhcmFtZXRlcnMYCCADKAsy",
            "Jy5ib3NkeW4uYXBpLm1pc3Npb24uVmFyaWFibGVEZWNsYXJhdGlvbkIGCgR0",
            "eXBlIk4KCFNlcXVlbmNlEhYKDmFsd2F5c19yZXN0YXJ0GAEgASgIEioKCGNo",
            "aWxkcmVuGAIgAygLMhguYm9zZHluLmFwaS5taXNzaW9uLk5vZGUiTgoIU2Vs",
            "ZWN0b3ISFgoOYWx3YXlzX3Jlc3RhcnQYASABKAgSKgoIY2hpbGRyZW4YAiAD",
            "KAsyGC5ib3NkeW4uYXBpLm1pc3Npb24uTm9kZSJnCgZSZXBlYXQSEgoKbWF4",
            "X3N0YXJ0cxgBIAEoBRInCgVjaGlsZBgEIAEoCzIYLmJvc2R5bi5hcGkubWlz",
            "c2lvbi5Ob2RlEiAKGHN0YXJ0X2NvdW50ZXJfc3RhdGVfbmFtZRgFIAEoCSJq",
            "CgVSZXRyeRIUCgxtYXhfYXR0ZW1wdHMYASABKAUSJwoFY2hpbGQYAiABKAsy",
            "GC5ib3NkeW4uYXBpLm1pc3Npb24uTm9kZRIiChphdHRlbXB0X2NvdW50ZXJf",
            "c3RhdGVfbmFtZRgFIAEoCSKxAQoLRm9yRHVyYXRpb24SKwoIZHVyYXRpb24Y",
            "ASABKAsyGS5nb29nbGUucHJvdG9idWYuRHVyYXRpb24SJwoFY2hpbGQYAiAB",
            "KAsyGC5ib3NkeW4uYXBpLm1pc3Npb24uTm9kZRIbChN0aW1lX3JlbWFpbmlu",
            "Z19uYW1lGAMgASgJEi8KDXRpbWVvdXRfY2hpbGQYBCABKAsyGC5ib3NkeW4u",
            "YXBpLm1pc3Npb24uTm9kZSJoCg5TaW1wbGVQYXJhbGxlbBIpCgdwcmltYXJ5",
            "GAEgASgLMhguYm9zZHluLmFwaS5taXNzaW9uLk5vZGUSKwoJc2Vjb25kYXJ5",
            "GAIgASgLMhguYm9zZHluLmFwaS5taXNzaW9uLk5vZGUi+gQKCUNvbmRpdGlv",
            "bhIyCgNsaHMYASABKAsyJS5ib3NkeW4uYXBpLm1pc3Npb24uQ29uZGl0aW9u",
            "Lk9wZXJhbmQSMgoDcmhzGAIgASgLMiUuYm9zZHluLmFwaS5taXNzaW9uLkNv",
            "bmRpdGlvbi5PcGVyYW5kEjgKCW9wZXJhdGlvbhgFIAEoDjIlLmJvc2R5bi5h",
            "cGkubWlzc2lvbi5Db25kaXRpb24uQ29tcGFyZRJHChBoYW5kbGVfc3RhbGVu",
            "ZXNzGAYgASgOMi0uYm9zZHluLmFwaS5taXNzaW9uLkNvbmRpdGlvbi5IYW5k",
            "bGVTdGFsZW5lc3MafQoHT3BlcmFuZBI2CgN2YXIYASABKAsyJy5ib3NkeW4u",
            "YXBpLm1pc3Npb24uVmFyaWFibGVEZWNsYXJhdGlvbkgAEjIKBWNvbnN0GAIg",
            "ASgLMiEuYm9zZHluLmFwaS5taXNzaW9uLkNvbnN0YW50VmFsdWVIAEIGCgR0",
            "eXBlIn4KB0NvbXBhcmUSEwoPQ09NUEFSRV9VTktOT1dOEAASDgoKQ09NUEFS",
            "RV9FURABEg4KCkNPTVBBUkVfTkUQAhIOCgpDT01QQVJFX0xUEAMSDgoKQ09N",
            "UEFSRV9HVBAEEg4KCkNPTVBBUkVfTEUQBRIOCgpDT01QQVJFX0dFEAYiggEK",
            "D0hhbmRsZVN0YWxlbmVzcxIYChRIQU5ETEVfU1RBTEVfVU5LTk9XThAAEhwK",
            "GEhBTkRMRV9TVEFMRV9SRUFEX0FOWVdBWRABEiAKHEhBTkRMRV9TVEFMRV9S",
            "VU5fVU5USUxfRlJFU0gQAhIVChFIQU5ETEVfU1RBTEVfRkFJTBADInMKEEJv",
            "c2R5blJvYm90U3RhdGUSFAoMc2VydmljZV9uYW1lGAEgASgJEgwKBGhvc3QY",
            "AiABKAkSJwoFY2hpbGQYAyABKAsyGC5ib3NkeW4uYXBpLm1pc3Npb24uTm9k",
            "ZRISCgpzdGF0ZV9uYW1lGAQgASgJInIKD0Jvc2R5bkRvY2tTdGF0ZRIUCgxz",
            "ZXJ2aWNlX25hbWUYASABKAkSDAoEaG9zdBgCIAEoCRInCgVjaGlsZBgDIAEo",
            "CzIYLmJvc2R5bi5hcGkubWlzc2lvbi5Ob2RlEhIKCnN0YXRlX25hbWUYBCAB",
            "KAkiYwoSQm9zZHluUm9ib3RDb21tYW5kEhQKDHNlcnZpY2VfbmFtZRgBIAEo",
            "CRIMCgRob3N0GAIgASgJEikKB2NvbW1hbmQYAyABKAsyGC5ib3NkeW4uYXBp",
            "LlJvYm90Q29tbWFuZCJyChJCb3NkeW5Qb3dlclJlcXVlc3QSFAoMc2Vydmlj",
            "ZV9uYW1lGAEgASgJEgwKBGhvc3QYAiABKAkSOAoHcmVxdWVzdBgEIAEoDjIn",
            "LmJvc2R5bi5hcGkuUG93ZXJDb21tYW5kUmVxdWVzdC5SZXF1ZXN0IrQCChBC",
            "b3NkeW5OYXZpZ2F0ZVRvEhQKDHNlcnZpY2VfbmFtZRgBIAEoCRIMCgRob3N0",
            "GAIgASgJEh8KF2Rlc3RpbmF0aW9uX3dheXBvaW50X2lkGAMgASgJEj4KEHJv",
            "dXRlX2dlbl9wYXJhbXMYBCABKAsyJC5ib3NkeW4uYXBpLmdyYXBoX25hdi5S",
            "b3V0ZUdlblBhcmFtcxI5Cg10cmF2ZWxfcGFyYW1zGAUgASgLMiIuYm9zZHlu",
            "LmFwaS5ncmFwaF9uYXYuVHJhdmVsUGFyYW1zEjMKK25hdmlnYXRpb25fZmVl",
            "ZGJhY2tfcmVzcG9uc2VfYmxhY2tib2FyZF9rZXkYBiABKAkSKwojbmF2aWdh",
            "dGVfdG9fcmVzcG9uc2VfYmxhY2tib2FyZF9rZXkYByABKAkizgIKE0Jvc2R5",
            "bk5hdmlnYXRlUm91dGUSFAoMc2VydmljZV9uYW1lGAEgASgJEgwKBGhvc3QY",
            "AiABKAkSKgoFcm91dGUYAyABKAsyGy5ib3NkeW4uYXBpLmdyYXBoX25hdi5S",
            "b3V0ZRJHChNyb3V0ZV9mb2xsb3dfcGFyYW1zGAQgASgLMiouYm9zZHluLmFw",
            "aS5ncmFwaF9uYXYuUm91dGVGb2xsb3dpbmdQYXJhbXMSOQoNdHJhdmVsX3Bh",
            "cmFtcxgFIAEoCzIiLmJvc2R5bi5hcGkuZ3JhcGhfbmF2LlRyYXZlbFBhcmFt",
            "cxIzCituYXZpZ2F0aW9uX2ZlZWRiYWNrX3Jlc3BvbnNlX2JsYWNrYm9hcmRf",
            "a2V5GAYgASgJEi4KJm5hdmlnYXRlX3JvdXRlX3Jlc3BvbnNlX2JsYWNrYm9h",
            "cmRfa2V5GAcgASgJIosBChNCb3NkeW5HcmFwaE5hdlN0YXRlEhQKDHNlcnZp",
            "Y2VfbmFtZRgBIAEoCRIMCgRob3N0GAIgASgJEicKBWNoaWxkGAMgASgLMhgu",
            "Ym9zZHluLmFwaS5taXNzaW9uLk5vZGUSEgoKc3RhdGVfbmFtZRgEIAEoCRIT",
            "Cgt3YXlwb2ludF9pZBgFIAEoCSKIAQoWQm9zZHluR3JhcGhOYXZMb2NhbGl6",
            "ZRIUCgxzZXJ2aWNlX25hbWUYASABKAkSDAoEaG9zdBgCIAEoCRJKChRsb2Nh",
            "bGl6YXRpb25fcmVxdWVzdBgDIAEoCzIsLmJvc2R5bi5hcGkuZ3JhcGhfbmF2",
            "LlNldExvY2FsaXphdGlvblJlcXVlc3QiWQoRQm9zZHluUmVjb3JkRXZlbnQS",
            "FAoMc2VydmljZV9uYW1lGAEgASgJEgwKBGhvc3QYAiABKAkSIAoFZXZlbnQY",
            "AyABKAsyES5ib3NkeW4uYXBpLkV2ZW50IogBCgpSZW1vdGVHcnBjEgwKBGhv",
            "c3QYASABKAkSFAoMc2VydmljZV9uYW1lGAMgASgJEg8KB3RpbWVvdXQYBCAB",
            "KAISFwoPbGVhc2VfcmVzb3VyY2VzGAUgAygJEiwKBmlucHV0cxgGIAMoCzIc",
            "LmJvc2R5bi5hcGkubWlzc2lvbi5LZXlWYWx1ZSI0CgVTbGVlcBIPCgdzZWNv",
            "bmRzGAEgASgCEhoKEnJlc3RhcnRfYWZ0ZXJfc3RvcBgCIAEoCCLsAQoGUHJv",
            "bXB0EhcKD2Fsd2F5c19yZXByb21wdBgBIAEoCBIMCgR0ZXh0GAIgASgJEg4K",
            "BnNvdXJjZRgDIAEoCRIyCgdvcHRpb25zGAQgAygLMiEuYm9zZHluLmFwaS5t",
            "aXNzaW9uLlByb21wdC5PcHRpb24SJwoFY2hpbGQYBSABKAsyGC5ib3NkeW4u",
            "YXBpLm1pc3Npb24uTm9kZRIhChlmb3JfYXV0b25vbW91c19wcm9jZXNzaW5n",
            "GAYgASgIGisKBk9wdGlvbhIMCgR0ZXh0GAEgASgJEhMKC2Fuc3dlcl9jb2Rl",
            "GAIgASgDIq0CCgpTcG90Q2FtUHR6EhQKDHNlcnZpY2VfbmFtZRgBIAEoCRIM",
            "CgRob3N0GAIgASgJEjYKDHB0el9wb3NpdGlvbhgDIAEoCzIgLmJvc2R5bi5h",
            "cGkuc3BvdF9jYW0uUHR6UG9zaXRpb24SSgoRYWRqdXN0X3BhcmFtZXRlcnMY",
            "BCABKAsyLy5ib3NkeW4uYXBpLm1pc3Npb24uU3BvdENhbVB0ei5BZGp1c3RQ",
            "YXJhbWV0ZXJzGncKEEFkanVzdFBhcmFtZXRlcnMSHAoUbG9jYWxpemF0aW9u",
            "X3Zhcm5hbWUYBCABKAkSEwoLd2F5cG9pbnRfaWQYBSABKAkSMAoTd2F5cG9p",
            "bnRfdGZvcm1fYm9keRgGIAEoCzITLmJvc2R5bi5hcGkuU0UzUG9zZSKpAQoR",
            "U3BvdENhbVN0b3JlTWVkaWESFAoMc2VydmljZV9uYW1lGAEgASgJEgwKBGhv",
            "c3QYAiABKAkSKwoGY2FtZXJhGAMgASgLMhsuYm9zZHluLmFwaS5zcG90X2Nh",
            "bS5DYW1lcmESNgoEdHlwZRgEIAEoDjIoLmJvc2R5bi5hcGkuc3BvdF9jYW0u",
            "TG9ncG9pbnQuUmVjb3JkVHlwZRILCgN0YWcYBSABKAkirQEKClNwb3RDYW1M",
            "ZWQSFAoMc2VydmljZV9uYW1lGAEgASgJEgwKBGhvc3QYAiABKAkSRgoMYnJp",
            "Z2h0bmVzc2VzGAMgAygLMjAuYm9zZHluLmFwaS5taXNzaW9uLlNwb3RDYW1M",
            "ZWQuQnJpZ2h0bmVzc2VzRW50cnkaMwoRQnJpZ2h0bmVzc2VzRW50cnkSCwoD",
            "a2V5GAEgASgFEg0KBXZhbHVlGAIgASgCOgI4ASI7ChVTcG90Q2FtUmVzZXRB",
            "dXRvZm9jdXMSFAoMc2VydmljZV9uYW1lGAEgASgJEgwKBGhvc3QYAiABKAki",
            "qwIKGFBvaW50U2Vuc29yQXRXb3JsZE9iamVjdBIUCgxzZXJ2aWNlX25hbWUY",
            "ASABKAkSDAoEaG9zdBgCIAEoCRIOCgZzZW5zb3IYAyABKAkSFQoLb2JqZWN0",
            "X25hbWUYBCABKAlIABIqCiBuY2JfZGV0ZWN0aW9uX25hbWVfaW5fYmxhY2ti",
            "b2FyZBgGIAEoCUgAEi4KJnByZXZpb3VzX2NvbW1hbmRfaWRfbmFtZV9pbl9i",
            "bGFja2JvYXJkGAcgASgJEjUKLXBvaW50aW5nX2ZlZWRiYWNrX3Jlc3BvbnNl",
            "X25hbWVfaW5fYmxhY2tib2FyZBgIIAEoCRInCgVjaGlsZBgFIAEoCzIYLmJv",
            "c2R5bi5hcGkubWlzc2lvbi5Ob2RlQggKBm9iamVjdCK8AgoWUG9pbnRTZW5z",
            "b3JJbkRpcmVjdGlvbhIUCgxzZXJ2aWNlX25hbWUYASABKAkSDAoEaG9zdBgC",
            "IAEoCRIOCgZzZW5zb3IYAyABKAkSDQoFZnJhbWUYBCABKAkSIwoJZGlyZWN0",
            "aW9uGAUgASgLMhAuYm9zZHluLmFwaS5WZWMzEhoKEmJvZHlfaGVpZ2h0X29m",
            "ZnNldBgJIAEoAhIXCg96b29tX211bHRpcGxpZXIYByABKAISJQodY29tbWFu",
            "ZF9pZF9uYW1lX2luX2JsYWNrYm9hcmQYCCABKAkSNQotcG9pbnRpbmdfZmVl",
            "ZGJhY2tfcmVzcG9uc2VfbmFtZV9pbl9ibGFja2JvYXJkGAogASgJEicKBWNo",
            "aWxkGAYgASgLMhguYm9zZHluLmFwaS5taXNzaW9uLk5vZGUixwIKGVBvaW50",
            "U2Vuc29yU2NlbmVBbGlnbm1lbnQSFAoMc2VydmljZV9uYW1lGAEgASgJEgwK",
            "BGhvc3QYAiABKAkSDgoGc2Vuc29yGAMgASgJEhUKDXNuYXBzaG90X25hbWUY",
            "BCABKAkSNAoPem9vbV9tdWx0aXBsaWVyGAggASgLMhsuZ29vZ2xlLnByb3Rv",
            "YnVmLkZsb2F0VmFsdWUSGQoRc2NlbmVfb2JqZWN0X25hbWUYByABKAkSLgom",
            "cHJldmlvdXNfY29tbWFuZF9pZF9uYW1lX2luX2JsYWNrYm9hcmQYBSABKAkS",
            "NQotcG9pbnRpbmdfZmVlZGJhY2tfcmVzcG9uc2VfbmFtZV9pbl9ibGFja2Jv",
            "YXJkGAkgASgJEicKBWNoaWxkGAYgASgLMhguYm9zZHluLmFwaS5taXNzaW9u",
            "Lk5vZGUi9QEKGENhbGxOZXR3b3JrQ29tcHV0ZUJyaWRnZRIUCgxzZXJ2aWNl",
            "X25hbWUYASABKAkSDAoEaG9zdBgCIAEoCRIOCgZ3b3JrZXIYAyABKAkSDQoF",
            "bW9kZWwYBCABKAkSFAoMaW1hZ2Vfc291cmNlGAUgASgJEhUKDWltYWdlX3Nl",
            "cnZpY2UYBiABKAkSFgoObWluX2NvbmZpZGVuY2UYByABKAISKAogbmNiX2Rl",
            "dGVjdGlvbl9uYW1lX2luX2JsYWNrYm9hcmQYCCABKAkSJwoFY2hpbGQYCSAB",
            "KAsyGC5ib3NkeW4uYXBpLm1pc3Npb24uTm9kZSLjAgoERG9jaxIUCgxzZXJ2",
            "aWNlX25hbWUYASABKAkSDAoEaG9zdBgCIAEoCRIaChJkb2NraW5nX3N0YXRp",
            "b25faWQYAyABKA0SKwoFY2hpbGQYBCABKAsyGC5ib3NkeW4uYXBpLm1pc3Np",
            "b24uTm9kZUICGAESHwoTY29tbWFuZF9zdGF0dXNfbmFtZRgFIAEoCUICGAES",
            "IAoUZmVlZGJhY2tfc3RhdHVzX25hbWUYBiABKAlCAhgBEkAKEnByZXBfcG9z",
            "ZV9iZWhhdmlvchgHIAEoDjIkLmJvc2R5bi5hcGkuZG9ja2luZy5QcmVwUG9z",
            "ZUJlaGF2aW9yEjgKMGRvY2tpbmdfY29tbWFuZF9mZWVkYmFja19yZXNwb25z",
            "ZV9ibGFja2JvYXJkX2tleRgIIAEoCRIvCidkb2NraW5nX2NvbW1hbmRfcmVz",
            "cG9uc2VfYmxhY2tib2FyZF9rZXkYCSABKAkihwEKDVN0b3JlTWV0YWRhdGES",
            "FAoMc2VydmljZV9uYW1lGAEgASgJEgwKBGhvc3QYAiABKAkSIQoZYWNxdWly",
            "ZV9kYXRhX3JlcXVlc3RfbmFtZRgDIAEoCRIVCg1tZXRhZGF0YV9uYW1lGAUg",
            "ASgJEhgKEG1ldGFkYXRhX2NoYW5uZWwYBiABKAki3QIKD0RhdGFBY3F1aXNp",
            "dGlvbhIUCgxzZXJ2aWNlX25hbWUYASABKAkSDAoEaG9zdBgCIAEoCRIvCgdy",
            "ZXF1ZXN0GAMgASgLMh4uYm9zZHluLmFwaS5BY3F1aXJlRGF0YVJlcXVlc3QS",
            "UwoTY29tcGxldGlvbl9iZWhhdmlvchgEIAEoDjI2LmJvc2R5bi5hcGkubWlz",
            "c2lvbi5EYXRhQWNxdWlzaXRpb24uQ29tcGxldGlvbkJlaGF2aW9yEhkKEWdy",
            "b3VwX25hbWVfZm9ybWF0GAUgASgJEiIKGnJlcXVlc3RfbmFtZV9pbl9ibGFj",
            "a2JvYXJkGAYgASgJImEKEkNvbXBsZXRpb25CZWhhdmlvchIUChBDT01QTEVU",
            "RV9VTktOT1dOEAASGAoUQ09NUExFVEVfQUZURVJfU0FWRUQQARIbChdDT01Q",
            "TEVURV9BRlRFUl9BQ1FVSVJFRBACIjEKC1JldGFpbkxlYXNlEhQKDHNlcnZp",
            "Y2VfbmFtZRgBIAEoCRIMCgRob3N0GAIgASgJIncKEERlZmluZUJsYWNrYm9h",
            "cmQSOgoUYmxhY2tib2FyZF92YXJpYWJsZXMYASADKAsyHC5ib3NkeW4uYXBp",
            "Lm1pc3Npb24uS2V5VmFsdWUSJwoFY2hpbGQYAiABKAsyGC5ib3NkeW4uYXBp",
            "Lm1pc3Npb24uTm9kZSJLCg1TZXRCbGFja2JvYXJkEjoKFGJsYWNrYm9hcmRf",
            "dmFyaWFibGVzGAEgAygLMhwuYm9zZHluLmFwaS5taXNzaW9uLktleVZhbHVl",
            "Ii8KEEZvcm1hdEJsYWNrYm9hcmQSCwoDa2V5GAEgASgJEg4KBmZvcm1hdBgC",
            "IAEoCSIfChBEYXRlVG9CbGFja2JvYXJkEgsKA2tleRgBIAEoCSI8Cg5Db25z",
            "dGFudFJlc3VsdBIqCgZyZXN1bHQYASABKA4yGi5ib3NkeW4uYXBpLm1pc3Np",
            "b24uUmVzdWx0IjwKEVJlc3RhcnRXaGVuUGF1c2VkEicKBWNoaWxkGAEgASgL",
            "MhguYm9zZHluLmFwaS5taXNzaW9uLk5vZGVCDEIKTm9kZXNQcm90b2IGcHJv",
            "dG8z"));
      // FromGeneratedCode parses the bytes, links them to the dependency descriptors and attaches
      // the type table. The dependency array must name the same imports, in the same order, as the
      // bytes record, or building fails. Each table entry gives the CLR type, its parser, property
      // names in field order, oneof names (Node and Operand use Type, PointSensorAtWorldObject
      // uses Object), nested enum types, extensions and nested message entries. Nested items also
      // pair by position: Condition lists Compare, HandleStaleness and Operand, and
      // DataAcquisition lists CompletionBehavior. The entry whose nested array holds a single null
      // has one nested message without its own CLR type.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.AnyReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.DurationReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Elraria.Api.Docking.DockingReflection.Descriptor, global::Elraria.Api.GeometryReflection.Descriptor, global::Elraria.Api.SpotCam.CameraReflection.Descriptor, global::Elraria.Api.SpotCam.LoggingReflection.Descriptor, global::Elraria.Api.SpotCam.PtzReflection.Descriptor, global::Elraria.Api.RobotCommandReflection.Descriptor, global::Elraria.Api.PowerReflection.Descriptor, global::Elraria.Api.DataAcquisitionReflection.Descriptor, global::Elraria.Api.DataBufferReflection.Descriptor, global::Elraria.Api.GraphNav.GraphNavReflection.Descriptor, global::Elraria.Api.GraphNav.NavReflection.Descriptor, global::Elraria.Api.Mission.UtilReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.Node), global::Elraria.Api.Mission.Node.Parser, new[]{ "Name", "UserData", "ReferenceId", "Impl", "NodeReference", "ParameterValues", "Overrides", "Parameters" }, new[]{ "Type" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.Sequence), global::Elraria.Api.Mission.Sequence.Parser, new[]{ "AlwaysRestart", "Children" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.Selector), global::Elraria.Api.Mission.Selector.Parser, new[]{ "AlwaysRestart", "Children" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.Repeat), global::Elraria.Api.Mission.Repeat.Parser, new[]{ "MaxStarts", "Child", "StartCounterStateName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.Retry), global::Elraria.Api.Mission.Retry.Parser, new[]{ "MaxAttempts", "Child", "AttemptCounterStateName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.ForDuration), global::Elraria.Api.Mission.ForDuration.Parser, new[]{ "Duration", "Child", "TimeRemainingName", "TimeoutChild" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.SimpleParallel), global::Elraria.Api.Mission.SimpleParallel.Parser, new[]{ "Primary", "Secondary" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.Condition), global::Elraria.Api.Mission.Condition.Parser, new[]{ "Lhs", "Rhs", "Operation", "HandleStaleness" }, null, new[]{ typeof(global::Elraria.Api.Mission.Condition.Types.Compare), typeof(global::Elraria.Api.Mission.Condition.Types.HandleStaleness) }, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.Condition.Types.Operand), global::Elraria.Api.Mission.Condition.Types.Operand.Parser, new[]{ "Var", "Const" }, new[]{ "Type" }, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.ElrariaRobotState), global::Elraria.Api.Mission.ElrariaRobotState.Parser, new[]{ "ServiceName", "Host", "Child", "StateName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.ElrariaDockState), global::Elraria.Api.Mission.ElrariaDockState.Parser, new[]{ "ServiceName", "Host", "Child", "StateName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.ElrariaRobotCommand), global::Elraria.Api.Mission.ElrariaRobotCommand.Parser, new[]{ "ServiceName", "Host", "Command" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.ElrariaPowerRequest), global::Elraria.Api.Mission.ElrariaPowerRequest.Parser, new[]{ "ServiceName", "Host", "Request" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.ElrariaNavigateTo), global::Elraria.Api.Mission.ElrariaNavigateTo.Parser, new[]{ "ServiceName", "Host", "DestinationWaypointId", "RouteGenParams", "TravelParams", "NavigationFeedbackResponseBlackboardKey", "NavigateToResponseBlackboardKey" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.ElrariaNavigateRoute), global::Elraria.Api.Mission.ElrariaNavigateRoute.Parser, new[]{ "ServiceName", "Host", "Route", "RouteFollowParams", "TravelParams", "NavigationFeedbackResponseBlackboardKey", "NavigateRouteResponseBlackboardKey" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.ElrariaGraphNavState), global::Elraria.Api.Mission.ElrariaGraphNavState.Parser, new[]{ "ServiceName", "Host", "Child", "StateName", "WaypointId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.ElrariaGraphNavLocalize), global::Elraria.Api.Mission.ElrariaGraphNavLocalize.Parser, new[]{ "ServiceName", "Host", "LocalizationRequest" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.ElrariaRecordEvent), global::Elraria.Api.Mission.ElrariaRecordEvent.Parser, new[]{ "ServiceName", "Host", "Event" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.RemoteGrpc), global::Elraria.Api.Mission.RemoteGrpc.Parser, new[]{ "Host", "ServiceName", "Timeout", "LeaseResources", "Inputs" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.Sleep), global::Elraria.Api.Mission.Sleep.Parser, new[]{ "Seconds", "RestartAfterStop" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.Prompt), global::Elraria.Api.Mission.Prompt.Parser, new[]{ "AlwaysReprompt", "Text", "Source", "Options", "Child", "ForAutonomousProcessing" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.Prompt.Types.Option), global::Elraria.Api.Mission.Prompt.Types.Option.Parser, new[]{ "Text", "AnswerCode" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.SpotCamPtz), global::Elraria.Api.Mission.SpotCamPtz.Parser, new[]{ "ServiceName", "Host", "PtzPosition", "AdjustParameters" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.SpotCamPtz.Types.AdjustParameters), global::Elraria.Api.Mission.SpotCamPtz.Types.AdjustParameters.Parser, new[]{ "LocalizationVarname", "WaypointId", "WaypointTformBody" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.SpotCamStoreMedia), global::Elraria.Api.Mission.SpotCamStoreMedia.Parser, new[]{ "ServiceName", "Host", "Camera", "Type", "Tag" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.SpotCamLed), global::Elraria.Api.Mission.SpotCamLed.Parser, new[]{ "ServiceName", "Host", "Brightnesses" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.SpotCamResetAutofocus), global::Elraria.Api.Mission.SpotCamResetAutofocus.Parser, new[]{ "ServiceName", "Host" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.PointSensorAtWorldObject), global::Elraria.Api.Mission.PointSensorAtWorldObject.Parser, new[]{ "ServiceName", "Host", "Sensor", "ObjectName", "NcbDetectionNameInBlackboard", "PreviousCommandIdNameInBlackboard", "PointingFeedbackResponseNameInBlackboard", "Child" }, new[]{ "Object" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.PointSensorInDirection), global::Elraria.Api.Mission.PointSensorInDirection.Parser, new[]{ "ServiceName", "Host", "Sensor", "Frame", "Direction", "BodyHeightOffset", "ZoomMultiplier", "CommandIdNameInBlackboard", "PointingFeedbackResponseNameInBlackboard", "Child" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.PointSensorSceneAlignment), global::Elraria.Api.Mission.PointSensorSceneAlignment.Parser, new[]{ "ServiceName", "Host", "Sensor", "SnapshotName", "ZoomMultiplier", "SceneObjectName", "PreviousCommandIdNameInBlackboard", "PointingFeedbackResponseNameInBlackboard", "Child" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.CallNetworkComputeBridge), global::Elraria.Api.Mission.CallNetworkComputeBridge.Parser, new[]{ "ServiceName", "Host", "Worker", "Model", "ImageSource", "ImageService", "MinConfidence", "NcbDetectionNameInBlackboard", "Child" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.Dock), global::Elraria.Api.Mission.Dock.Parser, new[]{ "ServiceName", "Host", "DockingStationId", "Child", "CommandStatusName", "FeedbackStatusName", "PrepPoseBehavior", "DockingCommandFeedbackResponseBlackboardKey", "DockingCommandResponseBlackboardKey" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.StoreMetadata), global::Elraria.Api.Mission.StoreMetadata.Parser, new[]{ "ServiceName", "Host", "AcquireDataRequestName", "MetadataName", "MetadataChannel" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.DataAcquisition), global::Elraria.Api.Mission.DataAcquisition.Parser, new[]{ "ServiceName", "Host", "Request", "CompletionBehavior", "GroupNameFormat", "RequestNameInBlackboard" }, null, new[]{ typeof(global::Elraria.Api.Mission.DataAcquisition.Types.CompletionBehavior) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.RetainLease), global::Elraria.Api.Mission.RetainLease.Parser, new[]{ "ServiceName", "Host" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.DefineBlackboard), global::Elraria.Api.Mission.DefineBlackboard.Parser, new[]{ "BlackboardVariables", "Child" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.SetBlackboard), global::Elraria.Api.Mission.SetBlackboard.Parser, new[]{ "BlackboardVariables" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.FormatBlackboard), global::Elraria.Api.Mission.FormatBlackboard.Parser, new[]{ "Key", "Format" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.DateToBlackboard), global::Elraria.Api.Mission.DateToBlackboard.Parser, new[]{ "Key" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.ConstantResult), global::Elraria.Api.Mission.ConstantResult.Parser, new[]{ "Result" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.RestartWhenPaused), global::Elraria.Api.Mission.RestartWhenPaused.Parser, new[]{ "Child" }, null, null, null, null)
          }));
    }
    #endregion

  }
}
#endregion Designer generated code
