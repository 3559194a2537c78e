/*
 * Builds, once, the file descriptor for the payload registration service. It decodes an embedded
 * base64 serialized descriptor and links it to the payload registration message descriptors it
 * depends on.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace Elraria.Api
{
    /// <summary>
    /// Holder for reflection information of payload_registration_service.proto
    /// </summary>
    public static class PayloadRegistrationServiceReflection
    {
        private static FileDescriptor descriptor;

        public static FileDescriptor Descriptor
        {
            get { return descriptor; }
        }

        static PayloadRegistrationServiceReflection()
        {
            // The chunks are joined in order before decoding, so changing any one of them changes
            // the descriptor bytes.
            byte[] descriptorData = Convert.FromBase64String(string.Concat(
                "Ci1ib3NkeW4vYXBpL3BheWxvYWRfcmVnaXN0cmF0aW9uX3NlcnZpY2UucHJv",
                "dG8SCmJvc2R5bi5hcGkaJWJvc2R5bi9hcGkvcGF5bG9hZF9yZWdpc3RyYXRp",
                "b24ucHJvdG8yuQMKGlBheWxvYWRSZWdpc3RyYXRpb25TZXJ2aWNlEloKD1Jl",
                "Z2lzdGVyUGF5bG9hZBIiLmJvc2R5bi5hcGkuUmVnaXN0ZXJQYXlsb2FkUmVx",
                "dWVzdBojLmJvc2R5bi5hcGkuUmVnaXN0ZXJQYXlsb2FkUmVzcG9uc2USaQoU",
                "VXBkYXRlUGF5bG9hZFZlcnNpb24SJy5ib3NkeW4uYXBpLlVwZGF0ZVBheWxv",
                "YWRWZXJzaW9uUmVxdWVzdBooLmJvc2R5bi5hcGkuVXBkYXRlUGF5bG9hZFZl",
                "cnNpb25SZXNwb25zZRJmChNHZXRQYXlsb2FkQXV0aFRva2VuEiYuYm9zZHlu",
                "LmFwaS5HZXRQYXlsb2FkQXV0aFRva2VuUmVxdWVzdBonLmJvc2R5bi5hcGku",
                "R2V0UGF5bG9hZEF1dGhUb2tlblJlc3BvbnNlEmwKFVVwZGF0ZVBheWxvYWRB",
                "dHRhY2hlZBIoLmJvc2R5bi5hcGkuVXBkYXRlUGF5bG9hZEF0dGFjaGVkUmVx",
                "dWVzdBopLmJvc2R5bi5hcGkuVXBkYXRlUGF5bG9hZEF0dGFjaGVkUmVzcG9u",
                "c2VCIUIfUGF5bG9hZFJlZ2lzdHJhdGlvblNlcnZpY2VQcm90b2IGcHJvdG8z"));
            // Reading PayloadRegistrationReflection.Descriptor runs that class's static
            // constructor first, so the dependency exists before this descriptor is built. The
            // empty type info binds no message or enum classes here.
            descriptor = FileDescriptor.FromGeneratedCode(descriptorData,
                new FileDescriptor[] { PayloadRegistrationReflection.Descriptor },
                new GeneratedClrTypeInfo(null, null, null));
        }
    }
}
