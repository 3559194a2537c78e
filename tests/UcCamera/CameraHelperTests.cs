/*
 * Checks the camera helpers' conversions between field of view and focal length, and between a
 * texture's pixels and its grayscale and RGB byte arrays, using small fixed inputs.
 */
using System;
using System.IO;
using UcCamera;
using UcCamera.TakePhoto;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using Xunit;

namespace Tests.UcCamera
{
    public class CameraHelperTests
    {
        [Fact]
        public void intrinsicsConvertBetweenFovAndFocalLength()
        {
            // Worked example: half of 640 is 320, and 320 / tan(30°) = 320 / 0.57735 ≈ 554.26. The
            // next line converts this back to 60°.
            var focal = CamIntrinsicsCalculator.calcFocalLengthInPixel(60, 640);
            Assert.Equal(554.26f, focal, 2);
            Assert.Equal(60f, CamIntrinsicsCalculator.calculateFOVInDegree(focal, 640), 3);
            Assert.Equal(61.93f, CamIntrinsicsCalculator.calculateFOVy(90, 4f / 3), 2);
        }

        [Fact]
        public void textureBecomesGrayscaleAndRgbBytes()
        {
            var texture = new Texture2D(2, 1);
            texture.SetPixels32(new[] { new Color32(255, 0, 0, 255), new Color32(255, 255, 255, 255) });
            texture.Apply();

            // One byte per pixel, written into the two-byte buffer that is passed in.
            var gray = TextureToByteArray.getByteArrayGrayscale(texture, new byte[2]);
            Assert.Equal(new byte[] { 53, 254 }, gray);
            // The RGB form has three bytes per pixel and drops alpha: red gives 255,0,0 and white
            // gives 255,255,255.
            Assert.Equal(new byte[] { 255, 0, 0, 255, 255, 255 }, TextureToByteArray.getByteArrayRGB(texture));
        }
    }
}
