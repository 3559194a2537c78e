/*
 * Plain message types for the uploader web server. They include two empty mode messages and a
 * switch-mode reply. There is also an alignment reply that carries the sheet, a metadata list,
 * paired X/Y values, a translation, the sheet's pixel size and two matrices. MatrixTRS stores a
 * 4x4 matrix as sixteen named floats and converts to and from Unity's Matrix4x4 element by
 * element. ErrorResponse turns any exception into its string form.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BraneVio
{
    public class AlignmentModeMsg
    {}

    public class UploadModeMsg
    {
    }
    
    /// <summary>
    ///     If the switchMode is called from the plugin, the status and error field are set
    ///     If called from Uploader, these are followed up with a pluginJsonPath and a pathToMetadataFile
    /// </summary>
    public class SwitchModeResponse
    {
        //To the PluginWindowServer
        public string status;
        public string error;
        /// <summary>
        /// Holds the integer of UploaderStateMachine.UploaderState as set by the switch methods: 0
        /// Idle, 1 Align, 2 Uploading.
        /// </summary>
        public int mode;
        public string message;
        //present, if additional info is loaded into Uploader
        public string pluginJsonPath; 
        public UploaderWebServer.PluginCommand labelOrLocationCommand;
        public string pathToMetadataFile;
    }    

    public class AlignmentResponseMessage
    {
        public Slide floorplanSlide;
        public List<MetaDataPlugin> sidToMetadata;
        public string pathToNavisworksSheet;
        public string pathToProject;

        /// <summary>
        /// These six values are stored as separate doubles rather than as vector types, so each
        /// travels as its own field.
        /// </summary>
        public double eigenX_0;
        public double eigenX_1;
        public double eigenY_0;
        public double eigenY_1;
        public double originToTranslate_x;
        public double originToTranslate_y;    
        
        /// <summary>
        /// Sheet size in pixels, kept as doubles alongside the other numeric alignment values.
        /// </summary>
        public double pluginSheetWidthInPixel;
        public double pluginSheetHeightInPixel;

        public MatrixTRS autodeskLocalToWorld; //autodesk sees another worldorigin, so we can align the objects to their sheets
        public MatrixTRS zenterioWorldToLocal;
    }

    /// <summary>
    /// Mirrors Matrix4x4 field for field, with mRC meaning row R, column C, in the same naming
    /// Unity uses.
    /// </summary>
    [Serializable]
    public class MatrixTRS
    {
        public float m00;
        public float m01;
        public float m02;
        public float m03;
        public float m10;
        public float m11;
        public float m12;
        public float m13;
        public float m20;
        public float m21;
        public float m22;
        public float m23;
        public float m30;
        public float m31;
        public float m32;
        public float m33;

        /// <summary>
        /// Starts from a zero matrix and overwrites all sixteen elements, so no default value
        /// survives the copy.
        /// </summary>
        public Matrix4x4 ToMatrix4x4()
        {
            Matrix4x4 m = new Matrix4x4();
            m.m00 = this.m00;
            m.m01 = this.m01;
            m.m02 = this.m02;
            m.m03 = this.m03;
            m.m10 = this.m10;
            m.m11 = this.m11;
            m.m12 = this.m12;
            m.m13 = this.m13;
            m.m20 = this.m20;
            m.m21 = this.m21;
            m.m22 = this.m22;
            m.m23 = this.m23;
            m.m30 = this.m30;
            m.m31 = this.m31;
            m.m32 = this.m32;
            m.m33 = this.m33;
            return m;
        }

        /// <summary>
        /// An instance method that never reads this: it always returns a new MatrixTRS, and the
        /// instance it is called on is left unchanged.
        /// </summary>
        internal MatrixTRS FromMatrix4x4(Matrix4x4 mat4x4)
        {
            MatrixTRS matrixTRS = new MatrixTRS();
            matrixTRS.m00 = mat4x4.m00;
            matrixTRS.m01 = mat4x4.m01;
            matrixTRS.m02 = mat4x4.m02;
            matrixTRS.m03 = mat4x4.m03;
            matrixTRS.m10 = mat4x4.m10;
            matrixTRS.m11 = mat4x4.m11;
            matrixTRS.m12 = mat4x4.m12;
            matrixTRS.m13 = mat4x4.m13;
            matrixTRS.m20 = mat4x4.m20;
            matrixTRS.m21 = mat4x4.m21;
            matrixTRS.m22 = mat4x4.m22;
            matrixTRS.m23 = mat4x4.m23;
            matrixTRS.m30 = mat4x4.m30;
            matrixTRS.m31 = mat4x4.m31;
            matrixTRS.m32 = mat4x4.m32;
            matrixTRS.m33 = mat4x4.m33;
            return matrixTRS;
        }
    }

    public class MetaDataPlugin
    {
        /// <summary>
        /// Numeric id kept as a long, next to the string guid and scene name for the same entry.
        /// </summary>
        public long sId;
        public string guid;
        public string sceneName;
    }

    public class PluginServerResponse
    {
        public string mode;
        public string message;
        public string error;
    }

    public class ErrorResponse
    {
        public string error;

        /// <summary>
        /// The error text is e.ToString(). For UploaderBusyException this gives "Uploader is busy,
        /// the current status:" followed by the state name, for example "...status:Align".
        /// </summary>
        public ErrorResponse(Exception e)
        {
            error = e.ToString();
        }
    }
}
