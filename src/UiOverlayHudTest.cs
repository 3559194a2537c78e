/*
 * Builds a screen of buttons that open OverlayHud or TutorialTwoPointAlignment on fixed test
 * images and slides, plus one button that runs a numeric alignment check and logs the result. The
 * slide container, project and slide are loaded once in createUi and captured by the button
 * delegates. Later delegates replace these captured values, so what an earlier button shows
 * depends on which buttons were pressed before it. DoTestAlignmentV2 and DoTestAlignment push
 * sample points through hand-entered Matrix4x4 values and normalise them by texture size, using
 * GetScale, GetRotationMatrix and the double-precision Matrix3x3 defined at the end.
 */
using BraneVio;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using UcHoloplayer.UI;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;

[RequireComponent(typeof(SimpleUiScreen))]
public class UiOverlayHudTest : MonoBehaviour, UiScreen
{
    /// <summary>
    /// All loading here runs when the screen is built, so a missing file fails before any button is
    /// added.
    /// </summary>
    public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
    {
        
        
        MainThread.getInstance();

        // Sets the prefab the user manager uses for its login screen, before any overlay can be
        // opened.
        UserManager.InstanceV2(this).loginScreenUIPrefabName = "AutodeskSignIn";

        GameObject root = (GameObject)f
            .newDefaultVerticalScreen(ui, target, "UiOverlayHudTest");

        // All images resolve under Testimages; the slide JSON is reached by going three folders
        // up.
        FileX assetsIOPath = new FileX(IO.assetsFolderOfUnityProject).getChild("Scripts/BraneVioTest/NavisworksTest" +
                                                                               "/UI/UiOverlayHud/Testimages");

        // Loaded once at build time. The ../../../ prefix climbs from Testimages back to the
        // NavisworksTest folder.
        SlideContainer slideContainer = assetsIOPath
            .getChild("../../../testSlideContainer/slides.json").loadJsonFile<SlideContainer>();

        Project proj = new Project {_jwSlideContainer = slideContainer};

        // Taking slides[0] requires the file to contain at least one slide.
        Slide slide = slideContainer.slides[0];

        // This is the first sheet for the first four buttons, while the later buttons choose their
        // own first image.
        FileX imagePath = assetsIOPath.getChild("navisworks_sheet.png");

        root
            .aEx_addChild(
                f.newButton(
                    "Open Overlay UI", delegate (GameObject a)
                    {
                        // Each of the first four buttons shows the same first sheet against a
                        // different second sheet. They read proj and slide when pressed, not when
                        // built.
                        ui.show(
                            new
                                OverlayHud(imagePath, proj,
                                    slide, assetsIOPath.getChild("HB_sheet.png"), assetsIOPath.getFullPath()), false);
                    }
                )
            );

        root
            .aEx_addChild(
                f.newButton(
                    "Open Overlay UI 90°", delegate (GameObject a)
                    {
                        ui.show(
                            new
                                OverlayHud(imagePath, proj,
                                    slide, assetsIOPath.getChild("navisworks_90_sheet.png"), assetsIOPath.getFullPath()), false);
                    }
                )
            );

        root
            .aEx_addChild(
                f.newButton(
                    "Open Overlay UI 45°", delegate (GameObject a)
                    {
                        ui.show(
                            new
                                OverlayHud(imagePath, proj,
                                    slide, assetsIOPath.getChild("navisworks_45_sheet.png"), assetsIOPath.getFullPath()), false);
                    }
                )
            );

        root
            .aEx_addChild(
                f.newButton(
                    "Open Overlay UI - same sheet", delegate (GameObject a)
                    {
                        ui.show(
                            new
                                OverlayHud(imagePath, proj,
                                    slide, assetsIOPath.getChild("navisworks_sheet.png"), assetsIOPath.getFullPath()), false);
                    }
                )
            );

        root
            .aEx_addChild(
                f.newButton(
                    "Open Overlay UI 90 - same scale", delegate (GameObject a)
                    {
                        // This handler reassigns the captured slideContainer, proj and slide, so
                        // buttons pressed after it open with the same-scale data rather than
                        // slides.json.
                        slideContainer = assetsIOPath
                            .getChild("../../../testSlideContainer/slides_same_scale.json")
                            .loadJsonFile<SlideContainer>();

                        // A new Project wraps the reloaded container, so the overlay does not see
                        // the earlier slides.
                        proj = new Project {_jwSlideContainer = slideContainer};

                        // Index 3 requires at least four slides in slides_same_scale.json.
                        slide = slideContainer.slides[3];

                        ui.show(
                            new
                                OverlayHud(assetsIOPath.getChild("0_small.jpg"), proj,
                                    slide, assetsIOPath.getChild("90_small.jpg"), assetsIOPath.getFullPath()), false);
                    }
                )
            );

        root
            .aEx_addChild(
                f.newButton(
                    "Open Overlay UI 90 - big scale", delegate (GameObject a)
                    {
                        // Unlike the sibling buttons this path has no ../../../ prefix, so it
                        // resolves under Testimages.
                        slideContainer = assetsIOPath
                            .getChild("testSlideContainer/slides_same_scale.json")
                            .loadJsonFile<SlideContainer>();

                        proj = new Project {_jwSlideContainer = slideContainer};

                        // Index 1 requires at least two slides in the loaded file.
                        slide = slideContainer.slides[1];

                        ui.show(
                            new
                                OverlayHud(assetsIOPath.getChild("0_small.jpg"), proj,
                                    slide, assetsIOPath.getChild("90.jpg"), assetsIOPath.getFullPath()), false);
                    }
                )
            );

        root
            .aEx_addChild(
                f.newButton(
                    "Open Overlay UI 0 - big scale", delegate (GameObject a)
                    {
                        slideContainer = assetsIOPath
                            .getChild("../../../testSlideContainer/slides_same_scale.json")
                            .loadJsonFile<SlideContainer>();

                        // Like the same-scale button, this replaces the captured state, here with
                        // slide 0 of slides_same_scale.json.
                        proj = new Project {_jwSlideContainer = slideContainer};

                        slide = slideContainer.slides[0];

                        ui.show(
                            new
                                OverlayHud(assetsIOPath.getChild("0_small.jpg"), proj, slide,
                                    assetsIOPath.getChild("0.jpg"), assetsIOPath.getFullPath()), false);
                    }
                )
            );

        root
            .aEx_addChild(
                f.newButton(
                    "Open Overlay UI Revit", delegate (GameObject a)
                    {
                        // Loads a different file, revit_slides.json. From here on, the captured
                        // state refers to the Revit slides for every button.
                        slideContainer = assetsIOPath
                            .getChild("../../../testSlideContainer/revit_slides.json")
                            .loadJsonFile<SlideContainer>();

                        proj = new Project {_jwSlideContainer = slideContainer};

                        slide = slideContainer.slides[0];

                        // Opens TutorialTwoPointAlignment instead of OverlayHud, with the same
                        // argument order: first sheet, project, slide, second sheet and folder
                        // path.
                        ui.show(
                            new TutorialTwoPointAlignment(assetsIOPath.getChild("revit_sheet.png"), proj, slide,
                                assetsIOPath.getChild("revit_hb_sheet.jpg"), assetsIOPath.getFullPath()), false);
                    }
                )
            );
        
        
        
       
        
        
        // This is the only button that runs a calculation. DoTestAlignmentV2 only logs and changes
        // no UI.
        root.aEx_addChild(f.newButton("test alignment", delegate(GameObject a)
        {
            DoTestAlignmentV2();
        }));
    }

    /// <summary>
    /// Maps one sample point forward through one matrix and back through a second, then logs the
    /// result as relative coordinates on the second texture.
    /// </summary>
    private void DoTestAlignmentV2()
    {
        // Uniform scale of 0.2082 plus a translation with no rotation, mapping points from the
        // first sheet into world space.
        Matrix4x4 alignmentTransformation = new Matrix4x4
        {
            m00 = 0.2082f,
            m01 = 0f,
            m02 = 0f,
            m03 = 213.6114f,
            m10 = 0f,
            m11 = 0.2082f,
            m12 = 0f,
            m13 = 81.70923f,
            m20 = 0f,
            m21 = 0f,
            m22 = 0.2082f,
            m23 = 0f,
            m30 = 0f,
            m31 = 0f,
            m32 = 0f,
            m33 = 1f
        };

        // Mapping back from world space to the second sheet's local pixels; it has a small
        // rotation term and is not the exact inverse of the matrix above.
        Matrix4x4 inverse = new Matrix4x4
        {
            m00 = 5.93632f,
            m01 = 0.00542f,
            m02 = 0f,
            m03 = -1037.401f,
            m10 = -0.00542f,
            m11 = 5.93632f,
            m12 = 0f,
            m13 = -268.9573f,
            m20 = 0f,
            m21 = 0f,
            m22 = 5.93633f,
            m23 = 0f,
            m30 = 0f,
            m31 = 0f,
            m32 = 0f,
            m33 = 1f
        };

        // Pixel size of the second sheet's texture, used only to turn the pixel result into
        // relative coordinates.
        int textureWidth = 6144;
        int textureHeight = 3293;
        
        // hb_point is not transformed; it is only logged next to the mapped point so the two can
        // be compared.
        Vector3 hb_point = new Vector3(834.2f, 182.9f, 0);
        Vector3 nw_point = new Vector3(2980.5f, 486.2f, 0);

        // MultiplyPoint applies the full affine transform, translation included. For example, x =
        // 0.2082 * 2980.5 + 213.6114 ≈ 834.15 and y = 0.2082 * 486.2 + 81.70923 ≈ 182.94, which is
        // close to hb_point.
        Vector3 nw_world_point = alignmentTransformation.MultiplyPoint(nw_point);
                Log.e("point1_worldPos=" + hb_point + "\npoint1_navisworks_space_to_world=" + nw_world_point);
        // Continuing the example: x ≈ 5.93632 * 834.15 + 0.00542 * 182.94 - 1037.401 ≈ 3915.4 and
        // y ≈ -0.00542 * 834.15 + 5.93632 * 182.94 - 268.9573 ≈ 812.5.
        Vector3 zenterio_local = inverse.MultiplyPoint(nw_world_point);
        Log.e("point1_zenterio_world_to_local=" + zenterio_local);
        
        // Divides by the texture size to get relative coordinates; for example 3072 / 6144 gives
        // 0.5.
        float x = zenterio_local.x / textureWidth;
        // With the example values, y ≈ 812.5 / 3293 ≈ 0.247 and x ≈ 3915.4 / 6144 ≈ 0.637.
        float y = zenterio_local.y / textureHeight;
        
        Log.e("point hb relative=(" + x + " x " + y + ")");
    }

    /// <summary>
    /// Works one point through the matrix in several ways and logs each result so they can be
    /// compared: MultiplyPoint, the matrix inverse, and hand-built compositions of translation,
    /// rotation and scale.
    /// </summary>
    private void DoTestAlignment()
    {
        // Uniform diagonal of 3.13512, a small m01 term, and a translation in m03 and m13.
        Matrix4x4 alignmentTransformation = new Matrix4x4
        {
            m00 = 3.13512f,
            m01 = 0.012738109f,
            m02 = 0f,
            m03 = -961.7179f,
            m10 = 0f,
            m11 = 3.13512f,
            m12 = 0f,
            m13 = -356.2996f,
            m20 = 0f,
            m21 = 0f,
            m22 = 3.13512f,
            m23 = 0f,
            m30 = 0f,
            m31 = 0f,
            m32 = 0f,
            m33 = 1f
        };

        Vector2 relativeNavis = new Vector2(0.393713f, 0.23202063f);

        // This point equals relativeNavis scaled by 4096 and 2406. For y, 0.23202063 * 2406 ≈
        // 558.24.
        Vector3 point = new Vector3(1612.65f, 558.2416f, 0);

        Vector3 transformedPoint = alignmentTransformation.MultiplyPoint(point);

        // Matrix4x4.inverse is Unity's general inverse, including translation, so this is the
        // reverse mapping of the same point.
        Vector3 transformedPointUsingTheInverse = alignmentTransformation.inverse.MultiplyPoint(point);
        
        Log.e("Point1=" + transformedPoint);
        Log.e("Point1 Inverse=" + transformedPointUsingTheInverse);

        
        // The translation column of the matrix, reused by both hand-built compositions below.
        Vector3 revitTranslationFactor = new Vector3(alignmentTransformation.m03,
            alignmentTransformation.m13,
            alignmentTransformation.m23);

        // Converts relative coordinates to pixels on a 4096 by 2406 sheet; for example 0.393713 *
        // 4096 gives about 1612.65.
        Vector3 absoluteRevitPos = new Vector3((relativeNavis.x * 4096f), relativeNavis.y * 2406f);

        Log.e("absoluteRevitPos=" +  absoluteRevitPos);

        // Scale is read from the inverse matrix's columns. Because the diagonal is 3.13512 and the
        // off-diagonal term is small, this comes out at about 1 / 3.13512 ≈ 0.319 on each axis.
        Vector3 scale = GetScale(alignmentTransformation.inverse);

        Log.e("scale=" + scale);

        // Inverse order of the forward mapping: scale, undo the rotation, then subtract the
        // translation.
        Vector3 absolutePointAfterAlignment = -revitTranslationFactor +
                                              Quaternion
                                                  .Inverse(alignmentTransformation.rotation) *
                                              Vector3.Scale(scale, absoluteRevitPos);

        Log.e("absolutePointAfterAlignment=" + absolutePointAfterAlignment);

        // 6144 by 3293 is the same texture size used in DoTestAlignmentV2.
        float normalizedX = absolutePointAfterAlignment.x / 6144;
        float normalizedY = absolutePointAfterAlignment.y / 3293;

        Log.e("normalizedAfterExportingX=" + normalizedX + "x" + normalizedY);

        Log.e("(1) ============alignment in unity: world to local=============== (1)");

        // A separate relative sample on the 6144 by 3293 texture, independent of relativeNavis.
        Vector3 unitsPoint = new Vector3(0.36197045f, 0.27383393f, 0);

        // Relative coordinates scaled to a 6144 by 3293 texture; for example 0.36197 * 6144 gives
        // about 2224.
        Vector3 absoluteZenterioPoint = new Vector3(unitsPoint.x * 6144, unitsPoint.y * 3293, 0);
        Log.e("absoluteZenterioPoint=" + absoluteZenterioPoint + ",scale=" + alignmentTransformation.lossyScale);
        // Forward order: scale, rotate, and then the translation is added on the next line.
        Vector3 zenterioPointToRevit =
            alignmentTransformation.rotation *
            Vector3.Scale(alignmentTransformation.lossyScale, absoluteZenterioPoint);

        zenterioPointToRevit += revitTranslationFactor;

        Log.e("zenterioPointToRevit=" + zenterioPointToRevit);

        // Divides by the 4096 by 2406 sheet size to get relative coordinates on that sheet.
        Vector3 relativeRevitFromZenterio = new Vector3(zenterioPointToRevit.x / 4096,
            zenterioPointToRevit.y / 2406, 0);

        Log.e("relativeRevitFromZenterio=" + relativeRevitFromZenterio.x + " X " + relativeRevitFromZenterio.y);

        Log.e("(2) ========= revit to HB: local to world================== (2)");


        // Converts Unity's Matrix4x4.rotation with GetRotationMatrix, which also logs the nine
        // entries.
        Matrix3x3 alignmentTransformationRotated = GetRotationMatrix(alignmentTransformation.rotation);

        // Here the translation is applied before rotation and scale, the reverse of the order used
        // above, so the two results are expected to differ.
        Vector3 axtualPointTranslated = absoluteZenterioPoint + revitTranslationFactor;
        
        Log.e("translate => (" + axtualPointTranslated.x + " : " +  axtualPointTranslated.y + " : " + axtualPointTranslated.z + " )");

        // Scales the already translated point by lossyScale and then applies the 3x3 matrix.
        Vector3 secondRevitPoint = alignmentTransformationRotated.MultiplyPoint(Vector3.Scale(alignmentTransformation.lossyScale, axtualPointTranslated));


        // Only x and y are divided by the texture size, and z is logged unchanged.
        Log.e("second approach=> (" + secondRevitPoint.x / 6144 + " : " + secondRevitPoint.y / 3293 + " : " + secondRevitPoint.z +" )");
    }
    
    /// <summary>
    /// Extracts a quaternion from the rotation part. The diagonal terms give the size of each
    /// component, Max(0, ...) keeps the square root off negative rounding errors, and the
    /// off-diagonal differences give the signs. This assumes the upper 3x3 block has no scale.
    /// </summary>
    public static Quaternion GetRotation(Matrix4x4 m)
    {
        Quaternion q = new Quaternion();
        // For the identity matrix, w = sqrt(1 + 3) / 2 = 1, and x, y and z each come out as
        // sqrt(0) / 2 = 0.
        q.w = Mathf.Sqrt(Mathf.Max(0, 1 + m[0, 0] + m[1, 1] + m[2, 2])) / 2;
        q.x = Mathf.Sqrt(Mathf.Max(0, 1 + m[0, 0] - m[1, 1] - m[2, 2])) / 2;
        q.y = Mathf.Sqrt(Mathf.Max(0, 1 - m[0, 0] + m[1, 1] - m[2, 2])) / 2;
        q.z = Mathf.Sqrt(Mathf.Max(0, 1 - m[0, 0] - m[1, 1] + m[2, 2])) / 2;
        // Sign returns 1 for zero, so a zero difference leaves the component positive.
        q.x *= Mathf.Sign(q.x * (m[2, 1] - m[1, 2]));
        q.y *= Mathf.Sign(q.y * (m[0, 2] - m[2, 0]));
        q.z *= Mathf.Sign(q.z * (m[1, 0] - m[0, 1]));
        return q;
    }

    /// <summary>
    /// Builds a 3x3 matrix from the quaternion products, logs it, and widens it to double.
    /// </summary>
    public Matrix3x3 GetRotationMatrix(Quaternion q)
    {
        // Each of the ten pairwise products is computed once. Every entry below is twice a sum or
        // difference of two products, with 1 subtracted on the diagonal.
        float q1xx = q.x * q.x;
        float q1xy = q.x * q.y;
        float q1xz = q.x * q.z;
        float q1xw = q.x * q.w;
        float q1yy = q.y * q.y;
        float q1yz = q.y * q.z;
        float q1yw = q.y * q.w;
        float q1zz = q.z * q.z;
        float q1zw = q.z * q.w;
        float q1ww = q.w * q.w;
        
        float m00 = 2 * (q1xx + q1yy) - 1;
        float m01 = 2 * (q1yz - q1xw);
        float m02 = 2 * (q1yw + q1xz);
        
        float m10 = 2 * (q1yz + q1xw);
        float m11 = 2 * (q1xx + q1zz) - 1;
        float m12 = 2 * (q1zw - q1xy);

        float m20 = 2 * (q1yw - q1xz);
        float m21 = 2 * (q1zw + q1xy);
        float m22 = 2 * (q1xx + q1ww) - 1;

        Log.e("[ " + m00 + " : " + m01 + " : " + m02 + " ]\n[ " + m10 + 
              " : " + m11 + " : " + m12 +" ]\n[ " + m20 +
              " : " + m21 + " : " + m22 +" ]");

        // The entries are computed in float and widened to double only here, so they carry float
        // rounding.
        return new Matrix3x3
        {
            m00 = (double)m00,
            m01 = (double)m01,
            m02 = (double)m02,
            m10 = (double)m10,
            m11 = (double)m11,
            m12 = (double)m12,
            m20 = (double)m20,
            m21 = (double)m21,
            m22 = (double)m22
        };
    }

    /// <summary>
    /// Reads only the first three columns, so the translation column has no effect on the result.
    /// </summary>
    public static Vector3 GetScale(Matrix4x4 m)
    {
        // The length of each basis column gives the scale on that axis; a negative scale comes out
        // positive.
        return new Vector3(m.GetColumn(0).magnitude, m.GetColumn(1).magnitude, m.GetColumn(2).magnitude);
    }
}

/// <summary>
/// Plain 3x3 matrix held in double precision with no translation part.
/// </summary>
public class Matrix3x3
{
    /// <summary>
    /// Fields are named mRC for row R and column C, as in Matrix4x4. MultiplyPoint multiplies each
    /// row by the point.
    /// </summary>
    public double m00;
    public double m01;
    public double m02;
    public double m10;
    public double m11;
    public double m12;
    public double m20;
    public double m21;
    public double m22;

    /// <summary>
    /// Computes in double and then narrows back to float.
    /// </summary>
    public Vector3 MultiplyPoint(Vector3 point)
    {
        // Each output is the dot product of one row with the point. With no translation column,
        // nothing is added.
        float x = (float) (m00 * (double)point.x + m01 * (double)point.y + m02 * (double)point.z);
        float y = (float) (m10 * (double)point.x + m11 * (double)point.y + m12 * (double)point.z);
        float z = (float) (m20 * (double)point.x + m21 * (double)point.y + m22 * (double)point.z);
        return new Vector3(x, y, z);
    }
}
