/*
 * Builds, once, the file descriptor for the payload listing service from an embedded base64
 * serialized descriptor, with the payload message descriptors as its only dependency.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace Elraria.Api
{
    /// <summary>
    /// Holder for reflection information of payload_service.proto
    /// </summary>
    public static class PayloadServiceReflection
    {
        private static FileDescriptor descriptor;

        public static FileDescriptor Descriptor
        {
            get { return descriptor; }
        }

        static PayloadServiceReflection()
        {
            byte[] descriptorData = Convert.FromBase64String(string.Concat(
                "CiBib3NkeW4vYXBpL3BheWxvYWRfc2VydmljZS5wcm90bxIKYm9zZHluLmFw",
                "aRoYYm9zZHluL2FwaS9wYXlsb2FkLnByb3RvMmMKDlBheWxvYWRTZXJ2aWNl",
                "ElEKDExpc3RQYXlsb2FkcxIfLmJvc2R5bi5hcGkuTGlzdFBheWxvYWRzUmVx",
                "dWVzdBogLmJvc2R5bi5hcGkuTGlzdFBheWxvYWRzUmVzcG9uc2VCG0IZUGF5",
                "bG9hZEFjY2Vzc1NlcnZpY2VQcm90b2IGcHJvdG8z"));
            // Only the dependency is passed; no message or enum classes are bound to this
            // descriptor.
            descriptor = FileDescriptor.FromGeneratedCode(descriptorData,
                new FileDescriptor[] { PayloadReflection.Descriptor },
                new GeneratedClrTypeInfo(null, null, null));
        }
    }
}
