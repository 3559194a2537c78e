#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api.SensorPointing {

/// <summary>Holder for reflection information generated from elraria/api/sensor_pointing.proto</summary>
public static partial class SensorPointingReflection {
	#region Descriptor
	/// <summary>File descriptor for elraria/api/sensor_pointing.proto</summary>
	public static pbr::FileDescriptor Descriptor {
		// Reading this property is the first static access to the class, so the runtime runs the
		// static constructor before the getter returns. Callers therefore never see an unset
		// descriptor. If that constructor throws, for example on malformed base64, every later
		// access throws TypeInitializationException, not the original error, and the class stays
		// unusable for the life of the process.
		get { return descriptor; }
	}
	/// <summary>
	/// Backing store for Descriptor. The static constructor writes it once, and nothing else in
	/// this class writes it. After the type is initialized, every caller gets the same
	/// FileDescriptor instance.
	/// </summary>
	private static pbr::FileDescriptor descriptor;

	/// <summary>
	/// The runtime runs this constructor once, under its own lock, before any static member is
	/// used. Concurrent first readers of Descriptor therefore block until the descriptor is built
	/// and never build it twice. Reading each dependency's Descriptor property inside the call
	/// below starts that class's own static initialization first. This order matters because a
	/// dependency descriptor has to be fully built before this file can resolve the message and
	/// enum types it imports.
	/// </summary>
	static SensorPointingReflection() {
		// The chunks are joined with no separators into one base64 text, then decoded. Chunk
		// boundaries carry no meaning, so their order is the only thing that counts: reordering or
		// editing any chunk changes the decoded bytes. Each full chunk is 60 characters, which
		// decodes to exactly 45 bytes (60 × 6 bits = 360 bits). The final chunk ends in '='
		// padding. The total length must stay a multiple of four, or FromBase64String throws
		// FormatException.
		byte[] descriptorData = global::System.Convert.FromBase64String(
			string.Concat(
				"CiBib3NkeW4vYXBpL3NlbnNvcl9wb2ludGluZy5wcm90bxIaYm9zZHluLmFw",
				"aS5zZW5zb3JfcG9pbnRpbmcaGWJvc2R5bi9hcGkvZ2VvbWV0cnkucHJvdG8a",
				"F2Jvc2R5bi9hcGkvaGVhZGVyLnByb3RvGhZib3NkeW4vYXBpL2xlYXNlLnBy",
				"b3RvGiBib3NkeW4vYXBpL3NwYXJzZV9mZWF0dXJlcy5wcm90bxodYm9zZHlu",
				"L2FwaS93b3JsZF9vYmplY3QucHJvdG8aH2dvb2dsZS9wcm90b2J1Zi90aW1l",
				"c3RhbXAucHJvdG8aHmdvb2dsZS9wcm90b2J1Zi93cmFwcGVycy5wcm90byIV",
				"ChNTdGF0aWNTZW5zb3JPcHRpb25zIosBChJQYW5UaWx0Wm9vbU9wdGlvbnMS",
				"JQoJcGFuX2xpbWl0GAIgASgLMhIuYm9zZHluLmFwaS5Cb3VuZHMSJgoKdGls",
				"dF9saW1pdBgDIAEoCzISLmJvc2R5bi5hcGkuQm91bmRzEiYKCnpvb21fbGlt",
				"aXQYBCABKAsyEi5ib3NkeW4uYXBpLkJvdW5kcyIXChVBZHZhbmNlZFNlbnNv",
				"ck9wdGlvbnMioAEKB0ZydXN0dW0SDAoEaGZvdhgCIAEoARIUCgxhc3BlY3Rf",
				"cmF0aW8YAyABKAESOAoTbmVhcl9wbGFuZV9kaXN0YW5jZRgEIAEoCzIbLmdv",
				"b2dsZS5wcm90b2J1Zi5GbG9hdFZhbHVlEjcKEmZhcl9wbGFuZV9kaXN0YW5j",
				"ZRgFIAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5GbG9hdFZhbHVlIqMBChJQaW5o",
				"b2xlQ2FtZXJhTW9kZWwSJgoMZm9jYWxfbGVuZ3RoGAEgASgLMhAuYm9zZHlu",
				"LmFwaS5WZWMyEikKD3ByaW5jaXBhbF9wb2ludBgCIAEoCzIQLmJvc2R5bi5h",
				"cGkuVmVjMhIeCgRza2V3GAMgASgLMhAuYm9zZHluLmFwaS5WZWMyEgwKBGNv",
				"bHMYBCABKA0SDAoEcm93cxgFIAEoDSLMAwoGU2Vuc29yEgwKBG5hbWUYAiAB",
				"KAkSMwoWYm9keV90Zm9ybV9zZW5zb3JfYmFzZRgIIAEoCzITLmJvc2R5bi5h",
				"cGkuU0UzUG9zZRI2CgdmcnVzdHVtGAMgASgLMiMuYm9zZHluLmFwaS5zZW5z",
				"b3JfcG9pbnRpbmcuRnJ1c3R1bUgAEkcKDXBpbmhvbGVfbW9kZWwYBCABKAsy",
				"Li5ib3NkeW4uYXBpLnNlbnNvcl9wb2ludGluZy5QaW5ob2xlQ2FtZXJhTW9k",
				"ZWxIABJJCg5zdGF0aWNfb3B0aW9ucxgFIAEoCzIvLmJvc2R5bi5hcGkuc2Vu",
				"c29yX3BvaW50aW5nLlN0YXRpY1NlbnNvck9wdGlvbnNIARJFCgtwdHpfb3B0",
				"aW9ucxgGIAEoCzIuLmJvc2R5bi5hcGkuc2Vuc29yX3BvaW50aW5nLlBhblRp",
				"bHRab29tT3B0aW9uc0gBEk0KEGFkdmFuY2VkX29wdGlvbnMYByABKAsyMS5i",
				"b3NkeW4uYXBpLnNlbnNvcl9wb2ludGluZy5BZHZhbmNlZFNlbnNvck9wdGlv",
				"bnNIAUIOCgxzZW5zb3JfbW9kZWxCDQoLc2Vuc29yX3R5cGUi4QcKGVBvaW50",
				"U2Vuc29yQ29tbWFuZFJlcXVlc3QSKQoGaGVhZGVyGAEgASgLMhkuYm9zZHlu",
				"LmFwaS5SZXF1ZXN0SGVhZGVyEm4KGGJvZHlfY29udHJvbF9wZXJtaXNzaW9u",
				"cxgCIAEoDjJMLmJvc2R5bi5hcGkuc2Vuc29yX3BvaW50aW5nLlBvaW50U2Vu",
				"c29yQ29tbWFuZFJlcXVlc3QuQm9keUNvbnRyb2xQZXJtaXNzaW9ucxI5ChNw",
				"cmV2aW91c19jb21tYW5kX2lkGA0gASgLMhwuZ29vZ2xlLnByb3RvYnVmLlVJ",
				"bnQzMlZhbHVlEhMKC3NlbnNvcl9uYW1lGAsgASgJEiAKBWxlYXNlGAMgASgL",
				"MhEuYm9zZHluLmFwaS5MZWFzZRIYChBjbG9ja19pZGVudGlmaWVyGAQgASgJ",
				"EiwKCGVuZF90aW1lGAUgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFt",
				"cBJRChRwdHpfcG9zaXRpb25fcmVxdWVzdBgGIAEoCzIxLmJvc2R5bi5hcGku",
				"c2Vuc29yX3BvaW50aW5nLlNldFB0elBvc2l0aW9uUmVxdWVzdEgAElcKGXBv",
				"aW50X2F0X2xvY2F0aW9uX3JlcXVlc3QYByABKAsyMi5ib3NkeW4uYXBpLnNl",
				"bnNvcl9wb2ludGluZy5Qb2ludEF0TG9jYXRpb25SZXF1ZXN0SAASXwodcG9p",
				"bnRfYWxvbmdfZGlyZWN0aW9uX3JlcXVlc3QYCCABKAsyNi5ib3NkeW4uYXBp",
				"LnNlbnNvcl9wb2ludGluZy5Qb2ludEFsb25nRGlyZWN0aW9uUmVxdWVzdEgA",
				"El4KHXBvaW50X2F0X3dvcmxkX29iamVjdF9yZXF1ZXN0GAogASgLMjUuYm9z",
				"ZHluLmFwaS5zZW5zb3JfcG9pbnRpbmcuUG9pbnRBdFdvcmxkT2JqZWN0UmVx",
				"dWVzdEgAElcKGXBvaW50X2FsaWduX3NjZW5lX3JlcXVlc3QYDCABKAsyMi5i",
				"b3NkeW4uYXBpLnNlbnNvcl9wb2ludGluZy5Qb2ludEFsaWduU2NlbmVSZXF1",
				"ZXN0SAAinQEKFkJvZHlDb250cm9sUGVybWlzc2lvbnMSFgoSUEVSTUlTU0lP",
				"Tl9VTktOT1dOEAASEwoPUEVSTUlTU0lPTl9OT05FEAESGAoUUEVSTUlTU0lP",
				"Tl9TVEFCSUxJWkUQAhIfChtQRVJNSVNTSU9OX09SSUVOVEFUSU9OX09OTFkQ",
				"AxIbChdQRVJNSVNTSU9OX0ZVTExfQ09OVFJPTBAEQgkKB2NvbW1hbmQirwMK",
				"GlBvaW50U2Vuc29yQ29tbWFuZFJlc3BvbnNlEioKBmhlYWRlchgBIAEoCzIa",
				"LmJvc2R5bi5hcGkuUmVzcG9uc2VIZWFkZXISTQoGc3RhdHVzGAIgASgOMj0u",
				"Ym9zZHluLmFwaS5zZW5zb3JfcG9pbnRpbmcuUG9pbnRTZW5zb3JDb21tYW5k",
				"UmVzcG9uc2UuU3RhdHVzEjQKEGxlYXNlX3VzZV9yZXN1bHQYAyABKAsyGi5i",
				"b3NkeW4uYXBpLkxlYXNlVXNlUmVzdWx0Eh8KF3BvaW50X3NlbnNvcl9jb21t",
				"YW5kX2lkGAQgASgNIr4BCgZTdGF0dXMSEgoOU1RBVFVTX1VOS05PV04QABIN",
				"CglTVEFUVVNfT0sQARIYChRTVEFUVVNfTk9fU1VDSF9GUkFNRRACEh4KGlNU",
				"QVRVU19TRVJWSUNFX1VOQVZBSUxBQkxFEAUSFgoSU1RBVFVTX0VSUk9SX0xF",
				"QVNFEAYSGQoVU1RBVFVTX1VOS05PV05fU0VOU09SEAgSJAogU1RBVFVTX1BS",
				"RVZJT1VTX0NPTU1BTkRfSU5BQ1RJVkUQCSJvCiFQb2ludFNlbnNvckNvbW1h",
				"bmRGZWVkYmFja1JlcXVlc3QSKQoGaGVhZGVyGAEgASgLMhkuYm9zZHluLmFw",
				"aS5SZXF1ZXN0SGVhZGVyEh8KF3BvaW50X3NlbnNvcl9jb21tYW5kX2lkGAIg",
				"ASgNIukGCiJQb2ludFNlbnNvckNvbW1hbmRGZWVkYmFja1Jlc3BvbnNlEioK",
				"BmhlYWRlchgBIAEoCzIaLmJvc2R5bi5hcGkuUmVzcG9uc2VIZWFkZXISVQoG",
				"c3RhdHVzGAQgASgOMkUuYm9zZHluLmFwaS5zZW5zb3JfcG9pbnRpbmcuUG9p",
				"bnRTZW5zb3JDb21tYW5kRmVlZGJhY2tSZXNwb25zZS5TdGF0dXMSPQoMcHR6",
				"X3Bvc2l0aW9uGAIgASgLMicuYm9zZHluLmFwaS5zZW5zb3JfcG9pbnRpbmcu",
				"UHR6UG9zaXRpb24SNAoQbGVhc2VfdXNlX3Jlc3VsdBgDIAEoCzIaLmJvc2R5",
				"bi5hcGkuTGVhc2VVc2VSZXN1bHQiygQKBlN0YXR1cxISCg5TVEFUVVNfVU5L",
				"Tk9XThAAEhUKEVNUQVRVU19QUk9DRVNTSU5HEAESEgoOU1RBVFVTX0FUX0dP",
				"QUwQAhIgChxTVEFUVVNfSU5GRUFTSUJMRV9PQlNUUlVDVEVEEAsSIAocU1RB",
				"VFVTX0lORkVBU0lCTEVfUFRaX0xJTUlUUxAMEiYKIlNUQVRVU19JTkZFQVNJ",
				"QkxFX0JPRFlfT1JJRU5UQVRJT04QDRIjCh9TVEFUVVNfSU5GRUFTSUJMRV9C",
				"T0RZX1BPU0lUSU9OEA4SIwofU1RBVFVTX1JPQk9UX0NPTU1BTkRfT1ZFUlJJ",
				"RERFThADEiMKH1NUQVRVU19QT0lOVF9DT01NQU5EX09WRVJSSURERU4QBBId",
				"ChlTVEFUVVNfSU5WQUxJRF9DT01NQU5EX0lEEAcSHwobU1RBVFVTX05PX1NV",
				"Q0hfV09STERfT0JKRUNUEAgSIwofU1RBVFVTX1VOU1VQUE9SVEVEX1dPUkxE",
				"X09CSkVDVBAPEhgKFFNUQVRVU19OT19TVUNIX0ZSQU1FEAkSGwoXU1RBVFVT",
				"X0FMSUdOTUVOVF9GQUlMRUQQEBIkCiBTVEFUVVNfUFJFVklPVVNfQ09NTUFO",
				"RF9JTkFDVElWRRAKEiIKHlNUQVRVU19NT1ZJTkdfU0VOU09SX1RJTUVEX09V",
				"VBAREiAKHFNUQVRVU19NT1ZJTkdfQk9EWV9USU1FRF9PVVQQEhIeChpTVEFU",
				"VVNfU0VSVklDRV9VTkFWQUlMQUJMRRAGIj8KEkxpc3RTZW5zb3JzUmVxdWVz",
				"dBIpCgZoZWFkZXIYASABKAsyGS5ib3NkeW4uYXBpLlJlcXVlc3RIZWFkZXIi",
				"rQEKE0xpc3RTZW5zb3JzUmVzcG9uc2USKgoGaGVhZGVyGAEgASgLMhouYm9z",
				"ZHluLmFwaS5SZXNwb25zZUhlYWRlchIzCgdzZW5zb3JzGAIgAygLMiIuYm9z",
				"ZHluLmFwaS5zZW5zb3JfcG9pbnRpbmcuU2Vuc29yEjUKDmZyYW1lX3NuYXBz",
				"aG90GAMgASgLMh0uYm9zZHluLmFwaS5GcmFtZVRyZWVTbmFwc2hvdCKNAQoL",
				"UHR6UG9zaXRpb24SKAoDcGFuGAIgASgLMhsuZ29vZ2xlLnByb3RvYnVmLkZs",
				"b2F0VmFsdWUSKQoEdGlsdBgDIAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5GbG9h",
				"dFZhbHVlEikKBHpvb20YBCABKAsyGy5nb29nbGUucHJvdG9idWYuRmxvYXRW",
				"YWx1ZSJSChVTZXRQdHpQb3NpdGlvblJlcXVlc3QSOQoIcG9zaXRpb24YAyAB",
				"KAsyJy5ib3NkeW4uYXBpLnNlbnNvcl9wb2ludGluZy5QdHpQb3NpdGlvbiLc",
				"AgocU2Vuc29yU2V0UHR6UG9zaXRpb25SZXNwb25zZRIqCgZoZWFkZXIYASAB",
				"KAsyGi5ib3NkeW4uYXBpLlJlc3BvbnNlSGVhZGVyEk8KBnN0YXR1cxgCIAEo",
				"DjI/LmJvc2R5bi5hcGkuc2Vuc29yX3BvaW50aW5nLlNlbnNvclNldFB0elBv",
				"c2l0aW9uUmVzcG9uc2UuU3RhdHVzEjkKCHBvc2l0aW9uGAMgASgLMicuYm9z",
				"ZHluLmFwaS5zZW5zb3JfcG9pbnRpbmcuUHR6UG9zaXRpb24igwEKBlN0YXR1",
				"cxISCg5TVEFUVVNfVU5LTk9XThAAEhIKDlNUQVRVU19TVUNDRVNTEAESGgoW",
				"U1RBVFVTX0lOVkFMSURfUkVRVUVTVBACEhUKEVNUQVRVU19JTkZFQVNJQkxF",
				"EAMSHgoaU1RBVFVTX1NFUlZJQ0VfVU5BVkFJTEFCTEUQBCKRAQoWUG9pbnRB",
				"dExvY2F0aW9uUmVxdWVzdBISCgpmcmFtZV9uYW1lGAMgASgJEi0KE3BvaW50",
				"X2luX2ZyYW1lX25hbWUYBCABKAsyEC5ib3NkeW4uYXBpLlZlYzMSNAoPem9v",
				"bV9tdWx0aXBsaWVyGAUgASgLMhsuZ29vZ2xlLnByb3RvYnVmLkZsb2F0VmFs",
				"dWUitQIKF1BvaW50QXRMb2NhdGlvblJlc3BvbnNlEioKBmhlYWRlchgBIAEo",
				"CzIaLmJvc2R5bi5hcGkuUmVzcG9uc2VIZWFkZXISSgoGc3RhdHVzGAIgASgO",
				"MjouYm9zZHluLmFwaS5zZW5zb3JfcG9pbnRpbmcuUG9pbnRBdExvY2F0aW9u",
				"UmVzcG9uc2UuU3RhdHVzIqEBCgZTdGF0dXMSEgoOU1RBVFVTX1VOS05PV04Q",
				"ABISCg5TVEFUVVNfU1VDQ0VTUxABEhgKFFNUQVRVU19OT19TVUNIX0ZSQU1F",
				"EAISFQoRU1RBVFVTX0lORkVBU0lCTEUQAxIeChpTVEFUVVNfUkVQT1NJVElP",
				"Tl9SRVFVSVJFRBAEEh4KGlNUQVRVU19TRVJWSUNFX1VOQVZBSUxBQkxFEAUi",
				"hQMKGlBvaW50QWxvbmdEaXJlY3Rpb25SZXF1ZXN0EhIKCmZyYW1lX25hbWUY",
				"AyABKAkSMwoXZGlyZWN0aW9uX2luX2ZyYW1lX25hbWUYBCABKAsyEC5ib3Nk",
				"eW4uYXBpLlZlYzNIABI3ChJib2R5X2hlaWdodF9vZmZzZXQYBiABKAsyGy5n",
				"b29nbGUucHJvdG9idWYuRmxvYXRWYWx1ZRI0Cg96b29tX211bHRpcGxpZXIY",
				"BSABKAsyGy5nb29nbGUucHJvdG9idWYuRmxvYXRWYWx1ZSKhAQoGU3RhdHVz",
				"EhIKDlNUQVRVU19VTktOT1dOEAASEgoOU1RBVFVTX1NVQ0NFU1MQARIYChRT",
				"VEFUVVNfTk9fU1VDSF9GUkFNRRACEhUKEVNUQVRVU19JTkZFQVNJQkxFEAMS",
				"HgoaU1RBVFVTX1JFUE9TSVRJT05fUkVRVUlSRUQQBBIeChpTVEFUVVNfU0VS",
				"VklDRV9VTkFWQUlMQUJMRRAFQgsKCWRpcmVjdGlvbiK/AgobUG9pbnRBbG9u",
				"Z0RpcmVjdGlvblJlc3BvbnNlEioKBmhlYWRlchgBIAEoCzIaLmJvc2R5bi5h",
				"cGkuUmVzcG9uc2VIZWFkZXISTgoGc3RhdHVzGAIgASgOMj4uYm9zZHluLmFw",
				"aS5zZW5zb3JfcG9pbnRpbmcuUG9pbnRBbG9uZ0RpcmVjdGlvblJlc3BvbnNl",
				"LlN0YXR1cyKjAQoGU3RhdHVzEhIKDlNUQVRVU19VTktOT1dOEAASEgoOU1RB",
				"VFVTX1NVQ0NFU1MQARIaChZTVEFUVVNfSU5WQUxJRF9SRVFVRVNUEAISFQoR",
				"U1RBVFVTX0lORkVBU0lCTEUQAxIeChpTVEFUVVNfUkVQT1NJVElPTl9SRVFV",
				"SVJFRBAEEh4KGlNUQVRVU19TRVJWSUNFX1VOQVZBSUxBQkxFEAUijgEKGVBv",
				"aW50QXRXb3JsZE9iamVjdFJlcXVlc3QSGQoPd29ybGRfb2JqZWN0X2lkGAMg",
				"ASgFSAASGwoRd29ybGRfb2JqZWN0X25hbWUYBSABKAlIABIvCgx3b3JsZF9v",
				"YmplY3QYBCABKAsyFy5ib3NkeW4uYXBpLldvcmxkT2JqZWN0SABCCAoGb2Jq",
				"ZWN0IrwCChpQb2ludEF0V29ybGRPYmplY3RSZXNwb25zZRIqCgZoZWFkZXIY",
				"ASABKAsyGi5ib3NkeW4uYXBpLlJlc3BvbnNlSGVhZGVyEk0KBnN0YXR1cxgC",
				"IAEoDjI9LmJvc2R5bi5hcGkuc2Vuc29yX3BvaW50aW5nLlBvaW50QXRXb3Js",
				"ZE9iamVjdFJlc3BvbnNlLlN0YXR1cyKiAQoGU3RhdHVzEhIKDlNUQVRVU19V",
				"TktOT1dOEAASEgoOU1RBVFVTX1NVQ0NFU1MQARIZChVTVEFUVVNfTk9fU1VD",
				"SF9PQkpFQ1QQAhIVChFTVEFUVVNfSU5GRUFTSUJMRRADEh4KGlNUQVRVU19S",
				"RVBPU0lUSU9OX1JFUVVJUkVEEAQSHgoaU1RBVFVTX1NFUlZJQ0VfVU5BVkFJ",
				"TEFCTEUQBSJRChZQb2ludEFsaWduU2NlbmVSZXF1ZXN0EjcKEm1hdGNoaW5n",
				"X2tleXBvaW50cxgCIAEoCzIbLmJvc2R5bi5hcGkuS2V5cG9pbnRNYXRjaGVz",
				"IkUKGFNlbnNvclNlcnZpY2VJbmZvUmVxdWVzdBIpCgZoZWFkZXIYASABKAsy",
				"GS5ib3NkeW4uYXBpLlJlcXVlc3RIZWFkZXIikgEKGVNlbnNvclNlcnZpY2VJ",
				"bmZvUmVzcG9uc2USKgoGaGVhZGVyGAEgASgLMhouYm9zZHluLmFwaS5SZXNw",
				"b25zZUhlYWRlchIUCgxzZXJ2aWNlX25hbWUYAyABKAkSMwoHc2Vuc29ycxgC",
				"IAMoCzIiLmJvc2R5bi5hcGkuc2Vuc29yX3BvaW50aW5nLlNlbnNvciJXChVH",
				"ZXRQdHpQb3NpdGlvblJlcXVlc3QSKQoGaGVhZGVyGAEgASgLMhkuYm9zZHlu",
				"LmFwaS5SZXF1ZXN0SGVhZGVyEhMKC3NlbnNvcl9uYW1lGAIgASgJIpsCChZH",
				"ZXRQdHpQb3NpdGlvblJlc3BvbnNlEioKBmhlYWRlchgBIAEoCzIaLmJvc2R5",
				"bi5hcGkuUmVzcG9uc2VIZWFkZXISSQoGc3RhdHVzGAIgASgOMjkuYm9zZHlu",
				"LmFwaS5zZW5zb3JfcG9pbnRpbmcuR2V0UHR6UG9zaXRpb25SZXNwb25zZS5T",
				"dGF0dXMSPQoMcHR6X3Bvc2l0aW9uGAMgASgLMicuYm9zZHluLmFwaS5zZW5z",
				"b3JfcG9pbnRpbmcuUHR6UG9zaXRpb24iSwoGU3RhdHVzEhIKDlNUQVRVU19V",
				"TktOT1dOEAASDQoJU1RBVFVTX09LEAESHgoaU1RBVFVTX1NFUlZJQ0VfVU5B",
				"VkFJTEFCTEUQBCKdAQocUG9pbnRQdHpTZW5zb3JDb21tYW5kUmVxdWVzdBIp",
				"CgZoZWFkZXIYASABKAsyGS5ib3NkeW4uYXBpLlJlcXVlc3RIZWFkZXISEwoL",
				"c2Vuc29yX25hbWUYAyABKAkSPQoMcHR6X3Bvc2l0aW9uGAIgASgLMicuYm9z",
				"ZHluLmFwaS5zZW5zb3JfcG9pbnRpbmcuUHR6UG9zaXRpb24iwQIKHVBvaW50",
				"UHR6U2Vuc29yQ29tbWFuZFJlc3BvbnNlEioKBmhlYWRlchgBIAEoCzIaLmJv",
				"c2R5bi5hcGkuUmVzcG9uc2VIZWFkZXISUAoGc3RhdHVzGAMgASgOMkAuYm9z",
				"ZHluLmFwaS5zZW5zb3JfcG9pbnRpbmcuUG9pbnRQdHpTZW5zb3JDb21tYW5k",
				"UmVzcG9uc2UuU3RhdHVzEiMKG3B0el9wb2ludF9zZW5zb3JfY29tbWFuZF9p",
				"ZBgCIAEoDSJ9CgZTdGF0dXMSEgoOU1RBVFVTX1VOS05PV04QABINCglTVEFU",
				"VVNfT0sQARIVChFTVEFUVVNfSU5GRUFTSUJMRRACEhkKFVNUQVRVU19VTktO",
				"T1dOX1NFTlNPUhADEh4KGlNUQVRVU19TRVJWSUNFX1VOQVZBSUxBQkxFEAQi",
				"dgokUG9pbnRQdHpTZW5zb3JDb21tYW5kRmVlZGJhY2tSZXF1ZXN0EikKBmhl",
				"YWRlchgBIAEoCzIZLmJvc2R5bi5hcGkuUmVxdWVzdEhlYWRlchIjChtwdHpf",
				"cG9pbnRfc2Vuc29yX2NvbW1hbmRfaWQYAiABKA0imgMKJVBvaW50UHR6U2Vu",
				"c29yQ29tbWFuZEZlZWRiYWNrUmVzcG9uc2USKgoGaGVhZGVyGAEgASgLMhou",
				"Ym9zZHluLmFwaS5SZXNwb25zZUhlYWRlchJYCgZzdGF0dXMYAyABKA4ySC5i",
				"b3NkeW4uYXBpLnNlbnNvcl9wb2ludGluZy5Qb2ludFB0elNlbnNvckNvbW1h",
				"bmRGZWVkYmFja1Jlc3BvbnNlLlN0YXR1cxI9CgxwdHpfcG9zaXRpb24YAiAB",
				"KAsyJy5ib3NkeW4uYXBpLnNlbnNvcl9wb2ludGluZy5QdHpQb3NpdGlvbiKr",
				"AQoGU3RhdHVzEhIKDlNUQVRVU19VTktOT1dOEAASFQoRU1RBVFVTX1BST0NF",
				"U1NJTkcQARISCg5TVEFUVVNfQVRfR09BTBACEiMKH1NUQVRVU19QT0lOVF9D",
				"T01NQU5EX09WRVJSSURERU4QBBIdChlTVEFUVVNfSU5WQUxJRF9DT01NQU5E",
				"X0lEEAcSHgoaU1RBVFVTX1NFUlZJQ0VfVU5BVkFJTEFCTEUQBkIVQhNTZW5z",
				"b3JQb2ludGluZ1Byb3RvYgZwcm90bzM="));
		descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
			new pbr::FileDescriptor[] { global::Elraria.Api.GeometryReflection.Descriptor, global::Elraria.Api.HeaderReflection.Descriptor, global::Elraria.Api.LeaseReflection.Descriptor, global::Elraria.Api.SparseFeaturesReflection.Descriptor, global::Elraria.Api.WorldObjectReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, },
			new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
				new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SensorPointing.StaticSensorOptions), global::Elraria.Api.SensorPointing.StaticSensorOptions.Parser, null, null, null, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SensorPointing.PanTiltZoomOptions), global::Elraria.Api.SensorPointing.PanTiltZoomOptions.Parser, new[]{ "PanLimit", "TiltLimit", "ZoomLimit" }, null, null, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SensorPointing.AdvancedSensorOptions), global::Elraria.Api.SensorPointing.AdvancedSensorOptions.Parser, null, null, null, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SensorPointing.Frustum), global::Elraria.Api.SensorPointing.Frustum.Parser, new[]{ "Hfov", "AspectRatio", "NearPlaneDistance", "FarPlaneDistance" }, null, null, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SensorPointing.PinholeCameraModel), global::Elraria.Api.SensorPointing.PinholeCameraModel.Parser, new[]{ "FocalLength", "PrincipalPoint", "Skew", "Cols", "Rows" }, null, null, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SensorPointing.Sensor), global::Elraria.Api.SensorPointing.Sensor.Parser, new[]{ "Name", "BodyTformSensorBase", "Frustum", "PinholeModel", "StaticOptions", "PtzOptions", "AdvancedOptions" }, new[]{ "SensorModel", "SensorType" }, null, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SensorPointing.PointSensorCommandRequest), global::Elraria.Api.SensorPointing.PointSensorCommandRequest.Parser, new[]{ "Header", "BodyControlPermissions", "PreviousCommandId", "SensorName", "Lease", "ClockIdentifier", "EndTime", "PtzPositionRequest", "PointAtLocationRequest", "PointAlongDirectionRequest", "PointAtWorldObjectRequest", "PointAlignSceneRequest" }, new[]{ "Command" }, new[]{ typeof(global::Elraria.Api.SensorPointing.PointSensorCommandRequest.Types.BodyControlPermissions) }, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SensorPointing.PointSensorCommandResponse), global::Elraria.Api.SensorPointing.PointSensorCommandResponse.Parser, new[]{ "Header", "Status", "LeaseUseResult", "PointSensorCommandId" }, null, new[]{ typeof(global::Elraria.Api.SensorPointing.PointSensorCommandResponse.Types.Status) }, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackRequest), global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackRequest.Parser, new[]{ "Header", "PointSensorCommandId" }, null, null, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackResponse), global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackResponse.Parser, new[]{ "Header", "Status", "PtzPosition", "LeaseUseResult" }, null, new[]{ typeof(global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackResponse.Types.Status) }, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SensorPointing.ListSensorsRequest), global::Elraria.Api.SensorPointing.ListSensorsRequest.Parser, new[]{ "Header" }, null, null, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SensorPointing.ListSensorsResponse), global::Elraria.Api.SensorPointing.ListSensorsResponse.Parser, new[]{ "Header", "Sensors", "FrameSnapshot" }, null, null, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SensorPointing.PtzPosition), global::Elraria.Api.SensorPointing.PtzPosition.Parser, new[]{ "Pan", "Tilt", "Zoom" }, null, null, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SensorPointing.SetPtzPositionRequest), global::Elraria.Api.SensorPointing.SetPtzPositionRequest.Parser, new[]{ "Position" }, null, null, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SensorPointing.SensorSetPtzPositionResponse), global::Elraria.Api.SensorPointing.SensorSetPtzPositionResponse.Parser, new[]{ "Header", "Status", "Position" }, null, new[]{ typeof(global::Elraria.Api.SensorPointing.SensorSetPtzPositionResponse.Types.Status) }, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SensorPointing.PointAtLocationRequest), global::Elraria.Api.SensorPointing.PointAtLocationRequest.Parser, new[]{ "FrameName", "PointInFrameName", "ZoomMultiplier" }, null, null, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SensorPointing.PointAtLocationResponse), global::Elraria.Api.SensorPointing.PointAtLocationResponse.Parser, new[]{ "Header", "Status" }, null, new[]{ typeof(global::Elraria.Api.SensorPointing.PointAtLocationResponse.Types.Status) }, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SensorPointing.PointAlongDirectionRequest), global::Elraria.Api.SensorPointing.PointAlongDirectionRequest.Parser, new[]{ "FrameName", "DirectionInFrameName", "BodyHeightOffset", "ZoomMultiplier" }, new[]{ "Direction" }, new[]{ typeof(global::Elraria.Api.SensorPointing.PointAlongDirectionRequest.Types.Status) }, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SensorPointing.PointAlongDirectionResponse), global::Elraria.Api.SensorPointing.PointAlongDirectionResponse.Parser, new[]{ "Header", "Status" }, null, new[]{ typeof(global::Elraria.Api.SensorPointing.PointAlongDirectionResponse.Types.Status) }, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SensorPointing.PointAtWorldObjectRequest), global::Elraria.Api.SensorPointing.PointAtWorldObjectRequest.Parser, new[]{ "WorldObjectId", "WorldObjectName", "WorldObject" }, new[]{ "Object" }, null, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SensorPointing.PointAtWorldObjectResponse), global::Elraria.Api.SensorPointing.PointAtWorldObjectResponse.Parser, new[]{ "Header", "Status" }, null, new[]{ typeof(global::Elraria.Api.SensorPointing.PointAtWorldObjectResponse.Types.Status) }, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SensorPointing.PointAlignSceneRequest), global::Elraria.Api.SensorPointing.PointAlignSceneRequest.Parser, new[]{ "MatchingKeypoints" }, null, null, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SensorPointing.SensorServiceInfoRequest), global::Elraria.Api.SensorPointing.SensorServiceInfoRequest.Parser, new[]{ "Header" }, null, null, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SensorPointing.SensorServiceInfoResponse), global::Elraria.Api.SensorPointing.SensorServiceInfoResponse.Parser, new[]{ "Header", "ServiceName", "Sensors" }, null, null, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SensorPointing.GetPtzPositionRequest), global::Elraria.Api.SensorPointing.GetPtzPositionRequest.Parser, new[]{ "Header", "SensorName" }, null, null, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SensorPointing.GetPtzPositionResponse), global::Elraria.Api.SensorPointing.GetPtzPositionResponse.Parser, new[]{ "Header", "Status", "PtzPosition" }, null, new[]{ typeof(global::Elraria.Api.SensorPointing.GetPtzPositionResponse.Types.Status) }, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SensorPointing.PointPtzSensorCommandRequest), global::Elraria.Api.SensorPointing.PointPtzSensorCommandRequest.Parser, new[]{ "Header", "SensorName", "PtzPosition" }, null, null, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SensorPointing.PointPtzSensorCommandResponse), global::Elraria.Api.SensorPointing.PointPtzSensorCommandResponse.Parser, new[]{ "Header", "Status", "PtzPointSensorCommandId" }, null, new[]{ typeof(global::Elraria.Api.SensorPointing.PointPtzSensorCommandResponse.Types.Status) }, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SensorPointing.PointPtzSensorCommandFeedbackRequest), global::Elraria.Api.SensorPointing.PointPtzSensorCommandFeedbackRequest.Parser, new[]{ "Header", "PtzPointSensorCommandId" }, null, null, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SensorPointing.PointPtzSensorCommandFeedbackResponse), global::Elraria.Api.SensorPointing.PointPtzSensorCommandFeedbackResponse.Parser, new[]{ "Header", "Status", "PtzPosition" }, null, new[]{ typeof(global::Elraria.Api.SensorPointing.PointPtzSensorCommandFeedbackResponse.Types.Status) }, null, null)
			}));
	}
	#endregion

}

}
#endregion Designer generated code
