/*
 * Builds, once per process, a protobuf reflection descriptor from a serialized descriptor embedded
 * as Base64 text, and exposes it through a read-only static property. The static constructor
 * decodes the text and passes the bytes to the protobuf runtime together with the descriptors of
 * ten other reflection holders in the same namespace, which links them into one descriptor.
 * Reading each of those dependency descriptors runs that holder's own static constructor first, so
 * the first read of Descriptor here can set off a chain of initialization across all of them. No
 * generated CLR message, enum or extension types are bound to this descriptor.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api.SpotCam {

  /// <summary>Holder for reflection information generated from elraria/api/spot_cam/service.proto</summary>
  public static partial class ServiceReflection {
    #region Descriptor
    /// <summary>File descriptor for elraria/api/spot_cam/service.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The runtime guarantees that the static constructor finishes before this getter's body
      // runs, so callers get the built descriptor and not null. If construction threw, every later
      // access raises TypeInitializationException instead of returning a value.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned exactly once, in the static constructor, and never written anywhere else in this
    /// class; the property above is the only way to read it. No locking is needed around it because
    /// the runtime runs the type initializer once and makes other threads that touch the type wait
    /// until it completes.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once per application domain, the first time Descriptor is read; the runtime serializes
    /// this, so concurrent first readers wait and then all see the same instance. The order of
    /// steps inside matters: the bytes must be decoded before the descriptor is built. The
    /// dependency descriptors are read while the argument array is being created, so those holder
    /// classes are initialized before FromGeneratedCode receives them.
    /// </summary>
    static ServiceReflection() {
      // The serialized descriptor is split into many short string literals and joined with
      // string.Concat before decoding, so the chunks must stay in their exact order and none may
      // be edited by hand, because any change to a chunk changes the bytes. Characters outside the
      // Base64 alphabet or a wrong total length make Convert.FromBase64String throw
      // FormatException, which shows up as a type initialization failure on the first read of
      // Descriptor.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiFib3NkeW4vYXBpL3Nwb3RfY2FtL3NlcnZpY2UucHJvdG8SE2Jvc2R5bi5h",
            "cGkuc3BvdF9jYW0aJGJvc2R5bi9hcGkvc3BvdF9jYW0vY29tcG9zaXRvci5w",
            "cm90bxonYm9zZHluL2FwaS9zcG90X2NhbS9zdHJlYW1xdWFsaXR5LnByb3Rv",
            "Gh9ib3NkeW4vYXBpL3Nwb3RfY2FtL3Bvd2VyLnByb3RvGh1ib3NkeW4vYXBp",
            "L3Nwb3RfY2FtL0xFRC5wcm90bxohYm9zZHluL2FwaS9zcG90X2NhbS9sb2dn",
            "aW5nLnByb3RvGh1ib3NkeW4vYXBpL3Nwb3RfY2FtL3B0ei5wcm90bxofYm9z",
            "ZHluL2FwaS9zcG90X2NhbS9hdWRpby5wcm90bxogYm9zZHluL2FwaS9zcG90",
            "X2NhbS9oZWFsdGgucHJvdG8aIWJvc2R5bi9hcGkvc3BvdF9jYW0vbmV0d29y",
            "ay5wcm90bxohYm9zZHluL2FwaS9zcG90X2NhbS92ZXJzaW9uLnByb3RvMuUF",
            "ChFDb21wb3NpdG9yU2VydmljZRJaCglTZXRTY3JlZW4SJS5ib3NkeW4uYXBp",
            "LnNwb3RfY2FtLlNldFNjcmVlblJlcXVlc3QaJi5ib3NkeW4uYXBpLnNwb3Rf",
            "Y2FtLlNldFNjcmVlblJlc3BvbnNlEloKCUdldFNjcmVlbhIlLmJvc2R5bi5h",
            "cGkuc3BvdF9jYW0uR2V0U2NyZWVuUmVxdWVzdBomLmJvc2R5bi5hcGkuc3Bv",
            "dF9jYW0uR2V0U2NyZWVuUmVzcG9uc2USYAoLTGlzdFNjcmVlbnMSJy5ib3Nk",
            "eW4uYXBpLnNwb3RfY2FtLkxpc3RTY3JlZW5zUmVxdWVzdBooLmJvc2R5bi5h",
            "cGkuc3BvdF9jYW0uTGlzdFNjcmVlbnNSZXNwb25zZRJyChFHZXRWaXNpYmxl",
            "Q2FtZXJhcxItLmJvc2R5bi5hcGkuc3BvdF9jYW0uR2V0VmlzaWJsZUNhbWVy",
            "YXNSZXF1ZXN0Gi4uYm9zZHluLmFwaS5zcG90X2NhbS5HZXRWaXNpYmxlQ2Ft",
            "ZXJhc1Jlc3BvbnNlEmYKDVNldElyQ29sb3JtYXASKS5ib3NkeW4uYXBpLnNw",
            "b3RfY2FtLlNldElyQ29sb3JtYXBSZXF1ZXN0GiouYm9zZHluLmFwaS5zcG90",
            "X2NhbS5TZXRJckNvbG9ybWFwUmVzcG9uc2USZgoNR2V0SXJDb2xvcm1hcBIp",
            "LmJvc2R5bi5hcGkuc3BvdF9jYW0uR2V0SXJDb2xvcm1hcFJlcXVlc3QaKi5i",
            "b3NkeW4uYXBpLnNwb3RfY2FtLkdldElyQ29sb3JtYXBSZXNwb25zZRJyChFT",
            "ZXRJck1ldGVyT3ZlcmxheRItLmJvc2R5bi5hcGkuc3BvdF9jYW0uU2V0SXJN",
            "ZXRlck92ZXJsYXlSZXF1ZXN0Gi4uYm9zZHluLmFwaS5zcG90X2NhbS5TZXRJ",
            "ck1ldGVyT3ZlcmxheVJlc3BvbnNlMvkCChRTdHJlYW1RdWFsaXR5U2Vydmlj",
            "ZRJsCg9TZXRTdHJlYW1QYXJhbXMSKy5ib3NkeW4uYXBpLnNwb3RfY2FtLlNl",
            "dFN0cmVhbVBhcmFtc1JlcXVlc3QaLC5ib3NkeW4uYXBpLnNwb3RfY2FtLlNl",
            "dFN0cmVhbVBhcmFtc1Jlc3BvbnNlEmwKD0dldFN0cmVhbVBhcmFtcxIrLmJv",
            "c2R5bi5hcGkuc3BvdF9jYW0uR2V0U3RyZWFtUGFyYW1zUmVxdWVzdBosLmJv",
            "c2R5bi5hcGkuc3BvdF9jYW0uR2V0U3RyZWFtUGFyYW1zUmVzcG9uc2UShAEK",
            "F0VuYWJsZUNvbmdlc3Rpb25Db250cm9sEjMuYm9zZHluLmFwaS5zcG90X2Nh",
            "bS5FbmFibGVDb25nZXN0aW9uQ29udHJvbFJlcXVlc3QaNC5ib3NkeW4uYXBp",
            "LnNwb3RfY2FtLkVuYWJsZUNvbmdlc3Rpb25Db250cm9sUmVzcG9uc2UywwIK",
            "DFBvd2VyU2VydmljZRJpCg5TZXRQb3dlclN0YXR1cxIqLmJvc2R5bi5hcGku",
            "c3BvdF9jYW0uU2V0UG93ZXJTdGF0dXNSZXF1ZXN0GisuYm9zZHluLmFwaS5z",
            "cG90X2NhbS5TZXRQb3dlclN0YXR1c1Jlc3BvbnNlEmkKDkdldFBvd2VyU3Rh",
            "dHVzEiouYm9zZHluLmFwaS5zcG90X2NhbS5HZXRQb3dlclN0YXR1c1JlcXVl",
            "c3QaKy5ib3NkeW4uYXBpLnNwb3RfY2FtLkdldFBvd2VyU3RhdHVzUmVzcG9u",
            "c2USXQoKQ3ljbGVQb3dlchImLmJvc2R5bi5hcGkuc3BvdF9jYW0uQ3ljbGVQ",
            "b3dlclJlcXVlc3QaJy5ib3NkeW4uYXBpLnNwb3RfY2FtLkN5Y2xlUG93ZXJS",
            "ZXNwb25zZTLzAQoPTGlnaHRpbmdTZXJ2aWNlEm8KEFNldExFREJyaWdodG5l",
            "c3MSLC5ib3NkeW4uYXBpLnNwb3RfY2FtLlNldExFREJyaWdodG5lc3NSZXF1",
            "ZXN0Gi0uYm9zZHluLmFwaS5zcG90X2NhbS5TZXRMRURCcmlnaHRuZXNzUmVz",
            "cG9uc2USbwoQR2V0TEVEQnJpZ2h0bmVzcxIsLmJvc2R5bi5hcGkuc3BvdF9j",
            "YW0uR2V0TEVEQnJpZ2h0bmVzc1JlcXVlc3QaLS5ib3NkeW4uYXBpLnNwb3Rf",
            "Y2FtLkdldExFREJyaWdodG5lc3NSZXNwb25zZTKvBwoPTWVkaWFMb2dTZXJ2",
            "aWNlEk4KBVN0b3JlEiEuYm9zZHluLmFwaS5zcG90X2NhbS5TdG9yZVJlcXVl",
            "c3QaIi5ib3NkeW4uYXBpLnNwb3RfY2FtLlN0b3JlUmVzcG9uc2USWgoJR2V0",
            "U3RhdHVzEiUuYm9zZHluLmFwaS5zcG90X2NhbS5HZXRTdGF0dXNSZXF1ZXN0",
            "GiYuYm9zZHluLmFwaS5zcG90X2NhbS5HZXRTdGF0dXNSZXNwb25zZRJICgNU",
            "YWcSHy5ib3NkeW4uYXBpLnNwb3RfY2FtLlRhZ1JlcXVlc3QaIC5ib3NkeW4u",
            "YXBpLnNwb3RfY2FtLlRhZ1Jlc3BvbnNlElQKC0VuYWJsZURlYnVnEiEuYm9z",
            "ZHluLmFwaS5zcG90X2NhbS5EZWJ1Z1JlcXVlc3QaIi5ib3NkeW4uYXBpLnNw",
            "b3RfY2FtLkRlYnVnUmVzcG9uc2USYAoLTGlzdENhbWVyYXMSJy5ib3NkeW4u",
            "YXBpLnNwb3RfY2FtLkxpc3RDYW1lcmFzUmVxdWVzdBooLmJvc2R5bi5hcGku",
            "c3BvdF9jYW0uTGlzdENhbWVyYXNSZXNwb25zZRJuCg9SZXRyaWV2ZVJhd0Rh",
            "dGESKy5ib3NkeW4uYXBpLnNwb3RfY2FtLlJldHJpZXZlUmF3RGF0YVJlcXVl",
            "c3QaLC5ib3NkeW4uYXBpLnNwb3RfY2FtLlJldHJpZXZlUmF3RGF0YVJlc3Bv",
            "bnNlMAESWQoIUmV0cmlldmUSJC5ib3NkeW4uYXBpLnNwb3RfY2FtLlJldHJp",
            "ZXZlUmVxdWVzdBolLmJvc2R5bi5hcGkuc3BvdF9jYW0uUmV0cmlldmVSZXNw",
            "b25zZTABElEKBkRlbGV0ZRIiLmJvc2R5bi5hcGkuc3BvdF9jYW0uRGVsZXRl",
            "UmVxdWVzdBojLmJvc2R5bi5hcGkuc3BvdF9jYW0uRGVsZXRlUmVzcG9uc2US",
            "aAoNTGlzdExvZ3BvaW50cxIpLmJvc2R5bi5hcGkuc3BvdF9jYW0uTGlzdExv",
            "Z3BvaW50c1JlcXVlc3QaKi5ib3NkeW4uYXBpLnNwb3RfY2FtLkxpc3RMb2dw",
            "b2ludHNSZXNwb25zZTABEmYKDVNldFBhc3NwaHJhc2USKS5ib3NkeW4uYXBp",
            "LnNwb3RfY2FtLlNldFBhc3NwaHJhc2VSZXF1ZXN0GiouYm9zZHluLmFwaS5z",
            "cG90X2NhbS5TZXRQYXNzcGhyYXNlUmVzcG9uc2Uy+QQKClB0elNlcnZpY2US",
            "aQoOU2V0UHR6UG9zaXRpb24SKi5ib3NkeW4uYXBpLnNwb3RfY2FtLlNldFB0",
            "elBvc2l0aW9uUmVxdWVzdBorLmJvc2R5bi5hcGkuc3BvdF9jYW0uU2V0UHR6",
            "UG9zaXRpb25SZXNwb25zZRJpCg5HZXRQdHpQb3NpdGlvbhIqLmJvc2R5bi5h",
            "cGkuc3BvdF9jYW0uR2V0UHR6UG9zaXRpb25SZXF1ZXN0GisuYm9zZHluLmFw",
            "aS5zcG90X2NhbS5HZXRQdHpQb3NpdGlvblJlc3BvbnNlEmkKDlNldFB0elZl",
            "bG9jaXR5EiouYm9zZHluLmFwaS5zcG90X2NhbS5TZXRQdHpWZWxvY2l0eVJl",
            "cXVlc3QaKy5ib3NkeW4uYXBpLnNwb3RfY2FtLlNldFB0elZlbG9jaXR5UmVz",
            "cG9uc2USaQoOR2V0UHR6VmVsb2NpdHkSKi5ib3NkeW4uYXBpLnNwb3RfY2Ft",
            "LkdldFB0elZlbG9jaXR5UmVxdWVzdBorLmJvc2R5bi5hcGkuc3BvdF9jYW0u",
            "R2V0UHR6VmVsb2NpdHlSZXNwb25zZRJUCgdMaXN0UHR6EiMuYm9zZHluLmFw",
            "aS5zcG90X2NhbS5MaXN0UHR6UmVxdWVzdBokLmJvc2R5bi5hcGkuc3BvdF9j",
            "YW0uTGlzdFB0elJlc3BvbnNlEmkKDkluaXRpYWxpemVMZW5zEiouYm9zZHlu",
            "LmFwaS5zcG90X2NhbS5Jbml0aWFsaXplTGVuc1JlcXVlc3QaKy5ib3NkeW4u",
            "YXBpLnNwb3RfY2FtLkluaXRpYWxpemVMZW5zUmVzcG9uc2UyvQgKDEF1ZGlv",
            "U2VydmljZRJaCglQbGF5U291bmQSJS5ib3NkeW4uYXBpLnNwb3RfY2FtLlBs",
            "YXlTb3VuZFJlcXVlc3QaJi5ib3NkeW4uYXBpLnNwb3RfY2FtLlBsYXlTb3Vu",
            "ZFJlc3BvbnNlElwKCUxvYWRTb3VuZBIlLmJvc2R5bi5hcGkuc3BvdF9jYW0u",
            "TG9hZFNvdW5kUmVxdWVzdBomLmJvc2R5bi5hcGkuc3BvdF9jYW0uTG9hZFNv",
            "dW5kUmVzcG9uc2UoARJgCgtEZWxldGVTb3VuZBInLmJvc2R5bi5hcGkuc3Bv",
            "dF9jYW0uRGVsZXRlU291bmRSZXF1ZXN0GiguYm9zZHluLmFwaS5zcG90X2Nh",
            "bS5EZWxldGVTb3VuZFJlc3BvbnNlEl0KCkxpc3RTb3VuZHMSJi5ib3NkeW4u",
            "YXBpLnNwb3RfY2FtLkxpc3RTb3VuZHNSZXF1ZXN0GicuYm9zZHluLmFwaS5z",
            "cG90X2NhbS5MaXN0U291bmRzUmVzcG9uc2USWgoJU2V0Vm9sdW1lEiUuYm9z",
            "ZHluLmFwaS5zcG90X2NhbS5TZXRWb2x1bWVSZXF1ZXN0GiYuYm9zZHluLmFw",
            "aS5zcG90X2NhbS5TZXRWb2x1bWVSZXNwb25zZRJaCglHZXRWb2x1bWUSJS5i",
            "b3NkeW4uYXBpLnNwb3RfY2FtLkdldFZvbHVtZVJlcXVlc3QaJi5ib3NkeW4u",
            "YXBpLnNwb3RfY2FtLkdldFZvbHVtZVJlc3BvbnNlEoEBChZTZXRBdWRpb0Nh",
            "cHR1cmVDaGFubmVsEjIuYm9zZHluLmFwaS5zcG90X2NhbS5TZXRBdWRpb0Nh",
            "cHR1cmVDaGFubmVsUmVxdWVzdBozLmJvc2R5bi5hcGkuc3BvdF9jYW0uU2V0",
            "QXVkaW9DYXB0dXJlQ2hhbm5lbFJlc3BvbnNlEoEBChZHZXRBdWRpb0NhcHR1",
            "cmVDaGFubmVsEjIuYm9zZHluLmFwaS5zcG90X2NhbS5HZXRBdWRpb0NhcHR1",
            "cmVDaGFubmVsUmVxdWVzdBozLmJvc2R5bi5hcGkuc3BvdF9jYW0uR2V0QXVk",
            "aW9DYXB0dXJlQ2hhbm5lbFJlc3BvbnNlEngKE1NldEF1ZGlvQ2FwdHVyZUdh",
            "aW4SLy5ib3NkeW4uYXBpLnNwb3RfY2FtLlNldEF1ZGlvQ2FwdHVyZUdhaW5S",
            "ZXF1ZXN0GjAuYm9zZHluLmFwaS5zcG90X2NhbS5TZXRBdWRpb0NhcHR1cmVH",
            "YWluUmVzcG9uc2USeAoTR2V0QXVkaW9DYXB0dXJlR2FpbhIvLmJvc2R5bi5h",
            "cGkuc3BvdF9jYW0uR2V0QXVkaW9DYXB0dXJlR2FpblJlcXVlc3QaMC5ib3Nk",
            "eW4uYXBpLnNwb3RfY2FtLkdldEF1ZGlvQ2FwdHVyZUdhaW5SZXNwb25zZTLK",
            "AgoNSGVhbHRoU2VydmljZRJpCg5HZXRUZW1wZXJhdHVyZRIqLmJvc2R5bi5h",
            "cGkuc3BvdF9jYW0uR2V0VGVtcGVyYXR1cmVSZXF1ZXN0GisuYm9zZHluLmFw",
            "aS5zcG90X2NhbS5HZXRUZW1wZXJhdHVyZVJlc3BvbnNlEmMKDEdldEJJVFN0",
            "YXR1cxIoLmJvc2R5bi5hcGkuc3BvdF9jYW0uR2V0QklUU3RhdHVzUmVxdWVz",
            "dBopLmJvc2R5bi5hcGkuc3BvdF9jYW0uR2V0QklUU3RhdHVzUmVzcG9uc2US",
            "aQoOQ2xlYXJCSVRFdmVudHMSKi5ib3NkeW4uYXBpLnNwb3RfY2FtLkNsZWFy",
            "QklURXZlbnRzUmVxdWVzdBorLmJvc2R5bi5hcGkuc3BvdF9jYW0uQ2xlYXJC",
            "SVRFdmVudHNSZXNwb25zZTKEAgoOTmV0d29ya1NlcnZpY2USeAoTU2V0SUNF",
            "Q29uZmlndXJhdGlvbhIvLmJvc2R5bi5hcGkuc3BvdF9jYW0uU2V0SUNFQ29u",
            "ZmlndXJhdGlvblJlcXVlc3QaMC5ib3NkeW4uYXBpLnNwb3RfY2FtLlNldElD",
            "RUNvbmZpZ3VyYXRpb25SZXNwb25zZRJ4ChNHZXRJQ0VDb25maWd1cmF0aW9u",
            "Ei8uYm9zZHluLmFwaS5zcG90X2NhbS5HZXRJQ0VDb25maWd1cmF0aW9uUmVx",
            "dWVzdBowLmJvc2R5bi5hcGkuc3BvdF9jYW0uR2V0SUNFQ29uZmlndXJhdGlv",
            "blJlc3BvbnNlMocBCg5WZXJzaW9uU2VydmljZRJ1ChJHZXRTb2Z0d2FyZVZl",
            "cnNpb24SLi5ib3NkeW4uYXBpLnNwb3RfY2FtLkdldFNvZnR3YXJlVmVyc2lv",
            "blJlcXVlc3QaLy5ib3NkeW4uYXBpLnNwb3RfY2FtLkdldFNvZnR3YXJlVmVy",
            "c2lvblJlc3BvbnNlQg5CDFNlcnZpY2VQcm90b2IGcHJvdG8z"));
      // FromGeneratedCode parses the bytes and resolves each import against the dependency array.
      // That array must list the imported files' descriptors in the same order as the serialized
      // data records them; a missing or reordered entry makes descriptor building fail. Evaluating
      // each element reads another holder's Descriptor property, so all ten holders are fully
      // initialized before this call runs. The last argument carries no message, enum or extension
      // bindings, since all three slots are null, so nothing here maps descriptor entries to CLR
      // types.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Elraria.Api.SpotCam.CompositorReflection.Descriptor, global::Elraria.Api.SpotCam.StreamqualityReflection.Descriptor, global::Elraria.Api.SpotCam.PowerReflection.Descriptor, global::Elraria.Api.SpotCam.LEDReflection.Descriptor, global::Elraria.Api.SpotCam.LoggingReflection.Descriptor, global::Elraria.Api.SpotCam.PtzReflection.Descriptor, global::Elraria.Api.SpotCam.AudioReflection.Descriptor, global::Elraria.Api.SpotCam.HealthReflection.Descriptor, global::Elraria.Api.SpotCam.NetworkReflection.Descriptor, global::Elraria.Api.SpotCam.VersionReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, null));
    }
    #endregion

  }
}

#endregion Designer generated code
