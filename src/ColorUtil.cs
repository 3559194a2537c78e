using System;
using System.Globalization;
using Stopwatch = System.Diagnostics.Stopwatch;
using UnityEngine;
using UnityEngine.UI;

public static class ColorUtil{

    /// <summary>
    /// A negative argument keeps that channel, so this cannot set a channel below zero.
    /// </summary>
    public static Color with(this Color color, float r = -1, float g = -1, float b = -1, float a = -1){
        return new Color(
            r< 0? color.r: r,
            g< 0? color.g: g,
            b< 0? color.b: b,
            a< 0? color.a: a
        );
    }

    public static Color withAlpha(this Color color, float alpha){
        return color.with(-1,-1,-1,alpha);
    }

    /// <summary>
    /// Example Return: "FFA4D0"
    /// </summary>
    public static string ColorToHex(this Color32 color)
    {
        // Alpha is left out; each channel becomes two uppercase hex digits.
        return color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2");
    }

    public static void aEx_setColor(this GameObject target, Color newColor){
		// Renderer.material gives each renderer its own material copy. GetComponentsInChildren
		// includes target itself and skips inactive children.
		foreach(var meshs in target.GetComponentsInChildren<MeshRenderer>()){
			// Switch to transparent mode before colouring so an alpha below 1 can show.
			if(newColor.a < 1)
				meshs.material.setRenderingMode(RenderingMode.Transparent);
			meshs.material.color = newColor;
		}
		foreach(var imgs in target.GetComponentsInChildren<Image>())
			imgs.aEx_setColor(newColor);
		foreach(var spr in target.GetComponentsInChildren<SpriteRenderer>())
			spr.color = newColor;
	}

    /// <summary>
    /// Expects RRGGBB or RRGGBBAA after an optional leading hash; "#FFA4D0" gives 255, 164, 208
    /// with alpha 255.
    /// </summary>
    public static Color HexToColor(string hex)
    {
        //Remove a leading hash if present
        if (hex.StartsWith("#"))
        {
            hex = hex.Substring(1);
        }

        //The following methodology could be accomplished in one line
        //Broken up here for readability

        //Advance two characters for each subsequent byte
        int startingPosition = 0;

        //Work with a substring of two characters
        //Notice: No error checking... if the string is not valid, things may get ugly
        //(Additional code could be added to trim the hash tag "#" if present
        //and make sure the string is at least 6 characters prior to processing)
        string byteString = hex.Substring(startingPosition,2);

        //Convert the hex string to decimal representation
        byte R = byte.Parse(byteString, System.Globalization.NumberStyles.HexNumber);

        //Repeat the process for the other two colors
        startingPosition += 2;
        byteString = hex.Substring(startingPosition,2);
        byte G = byte.Parse(byteString, System.Globalization.NumberStyles.HexNumber);

        startingPosition += 2;
        byteString = hex.Substring(startingPosition,2);
        byte B = byte.Parse(byteString, System.Globalization.NumberStyles.HexNumber);

        byte A = 255;//default to non-transparent

        // Any string of 8 or more characters reads its seventh and eighth as alpha.
        if (hex.Length>=8){ //Alpha portion (optional)
            startingPosition += 2;
            byteString = hex.Substring(startingPosition,2);
            A = byte.Parse(byteString, System.Globalization.NumberStyles.HexNumber);
        }

        return new Color32(R, G, B, A); 
    }


    /// <summary>
    /// Takes 0xRRGGBB; bits above the lowest 24 are ignored and alpha is always 255.
    /// </summary>
    public static Color HexToColor(int hexInt)
    {
        byte red = (byte)((hexInt >> 16) & 0xFF);
        byte green = (byte)((hexInt >> 8) & 0xFF);
        byte blue = (byte)(hexInt & 0xFF);

        return new Color32(red, green, blue, 255); //converting to Unity Color:
    }

    static System.Random r;
    public static Color randomColor(){
        // Created once and seeded from the clock tick count; the three-argument Color sets alpha
        // to 1.
        if(r==null){
            r = new System.Random((int)System.DateTime.Now.Ticks);
        }
        return new Color((float)r.NextDouble(),(float)r.NextDouble(),(float)r.NextDouble());
    }


    public static float getColorBrightness(this Color color) {
      var r = color.r;
      var g = color.g;
      var b = color.b;
     // The weights add up to 1, so white gives 1 and black 0.
     return 0.299f*r + 0.587f*g + 0.114f*b;
    }
    
    public static Color getComplementaryColor(this Color colorToInvert){
        var hsv = ((Color32)colorToInvert).colorToHsv();
        // Hue is a 0..1 fraction, so adding 0.5 turns it half way round. The result comes back
        // opaque, as hsvToColor sets alpha 255.
        hsv[0]=((hsv[0] + 0.5f) % 1f);
        Color new_rgb_color = hsvToColor(hsv);
        return new_rgb_color;
    }

    public static Color32 getComplementaryColor32(this Color32 colorToInvert){
        var hsv = colorToInvert.colorToHsv();
        hsv[0]=((hsv[0] + 0.5f) % 1f);
        return hsvToColor(hsv);
    }

    public static Color getContrastVersionForColor(this Color color){
        var hsv = ((Color32)color).colorToHsv();
        // Dark colours get a bright value and bright ones a dark value; saturation is cut to a
        // fifth so the result is near grey.
        if(hsv[2] < 0.5){
            hsv[2] = 0.8f;
        }else{
            hsv[2] = 0.2f;
        }
        hsv[1] = hsv[1] * 0.2f;
        return hsvToColor(hsv);
    }

    public static bool hasGoodContrastTo(this Color self, Color otherColor){
        // Strictly above 4.5; a ratio of exactly 4.5 counts as poor contrast.
        return self.getContrastRatioTo(otherColor) > 4.5;
    }

    public static double getContrastRatioTo(this Color self, Color otherColor){
        double L1 = self.getBrightnessAsRelativeLuminanace();
        double L2 = otherColor.getBrightnessAsRelativeLuminanace();
        if(L1 > L2)
        return (L1 + 0.05) / (L2 + 0.05);
        return (L2 + 0.05) / (L1 + 0.05);

    }


    /// <summary>
    /// Linearises each channel before weighting; for example a channel of 0.5 becomes about 0.214.
    /// </summary>
    public static double getBrightnessAsRelativeLuminanace(this Color color) {
      double R = color.r;
      double G = color.g;
      double B = color.b;
      if (R <= 0.03928)
        R = R / 12.92;
        else R = Math.Pow((R + 0.055) / 1.055, 2.4);
      if (G <= 0.03928)
        G = G / 12.92;
        else G = Math.Pow((G + 0.055) / 1.055, 2.4);
      if (B <= 0.03928)
        B = B / 12.92;
        else B = Math.Pow((B + 0.055) / 1.055, 2.4);

     return 0.2126*R + 0.7152*G + 0.0722*B;
    }


    public static Color getDarkerVersionOfColor(this Color color){
        var hsv = ((Color32)color).colorToHsv();
        // Value drops by 0.3, clamped at 0.
        hsv[2]=hsv[2]-0.3f;
        if(hsv[2]<0) hsv[2]=0;
        return hsvToColor(hsv);
    }

    /// <summary>
    /// Returns H, S, V each in 0..1; for example (255, 0, 0) gives {0, 1, 1}.
    /// </summary>
    public static float[] colorToHsv(this Color32 color){
        float r = color.r / 255.0f;
        float g = color.g / 255.0f;
        float b = color.b / 255.0f;

        float computedH = 0;
        float computedS = 0;

        float minV = Mathf.Min(new float[] { r, g, b });
        float maxV = Mathf.Max(new float[] { r, g, b });

        float ch = maxV - minV;

        float computedV = maxV;

        // Greys return early, which also keeps a zero ch and maxV out of the divisions below.
        if (ch.Equals(0))
        {
            return new float[] { computedH, computedS, computedV };
        }
        computedS = ch / maxV;

        float deltaRC = ((maxV - r) / 6.0f + ch / 2.0f) / ch;
        float deltaGC = ((maxV - g) / 6.0f + ch / 2.0f) / ch;
        float deltaBC = ((maxV - b) / 6.0f + ch / 2.0f) / ch;

        if (r.Equals(maxV)) computedH = deltaBC - deltaGC;
        else if (g.Equals(maxV)) computedH = (1.0f/3.0f) + deltaRC - deltaBC;
        else if (b.Equals(maxV)) computedH = (2.0f/3.0f) + deltaGC - deltaRC;

        if (computedH < 0) computedH += 1.0f;
        else if (computedH > 1) computedH -= 1.0f;

        return new float[] { computedH, computedS, computedV };
    }


    public static Color32 hsvToColor(float[] hsv)
    {
        return hsvToColor(hsv[0], hsv[1], hsv[2]);
    }

    public static Color32 hsvToColor(float hue, float saturation, float value, byte alpha = 255)
    {
        //If saturation and brightness are 0 we return 
        //a shade of gray that is relative to the hue value
        if (saturation.Equals(0))
        {
            return new Color32((byte)(value * 255.0f), (byte)(value * 255.0f), (byte)(value * 255.0f), alpha);
        }

        // Hue 1 maps to 0 so the sector index stays 0..5; hue*6 splits the wheel into six sectors
        // and hue - hueFloor is the position within one.
        hue = hue.Equals(1) ? 0 : hue * 6;

        //Note that hue, saturation and value relative to 1 is used
        //(as opposed to 255 level colors)

        //If hsv has a value of 1 = 255,255,255 = #FFFFFF
        int hueFloor = (int)hue;
        // Primary, secondary and ternary hold red, green and blue.
        float primaryColor = value;
        float secondaryColor = value;
        float ternaryColor = value;

        //(Re)Determine the color distribution based upon hue
        switch (hueFloor)
        {
            case 0:
                secondaryColor = value * (1 - saturation * (1 - (hue - hueFloor)));
                ternaryColor = value * (1 - saturation);
                break;
            case 1:
                primaryColor = value * (1 - saturation * (hue - hueFloor));
                ternaryColor = value * (1 - saturation);
                break;
            case 2:
                primaryColor = value * (1 - saturation);
                ternaryColor = value * (1 - saturation * (1 - (hue - hueFloor)));
                break;
            case 3:
                primaryColor = value * (1 - saturation);
                secondaryColor = value * (1 - saturation * (hue - hueFloor));
                break;
            case 4:
                primaryColor = value * (1 - saturation * (1 - (hue - hueFloor)));
                secondaryColor = value * (1 - saturation);
                break;
            case 5:
                secondaryColor = value * (1 - saturation);
                ternaryColor = value * (1 - saturation * (hue - hueFloor));
                break;
        }

        // The byte cast truncates, so a value of 0.5 gives 127, not 128.
        return new Color32((byte)(primaryColor * 255.0f), (byte)(secondaryColor * 255.0f), (byte)(ternaryColor * 255.0f), alpha);
    }

    /// <param name="hue"> measured by `angle` in units of `degrees`. golden Red usually lies between 329 and 342. Hot can be from 0 to 60. Cool colors lie between 60 and 180. Cold colors from 180 to 330</param>
    /// <param name="saturation">also known as chromaticity and colorfulness</param>
    /// <param name="lightness">measured by the black-white axis</param>
    public static Color hslToColor(float hue, float saturation, float lightness, float alpha = 1f)
    {
        // Hue is used as a 0..1 fraction here; the 1/3 offsets place red and blue a third of a
        // turn either side of green. Hue 0, saturation 1, lightness 0.5 gives q 1, p 0 and pure
        // red.
        float r, g, b;

        if (saturation == 0){
            r= g = b = lightness; // achromatic
        }else{        
            var q = lightness < 0.5 ? lightness * (1 + saturation) : lightness + saturation - lightness * saturation;
            var p = 2 * lightness - q;
            r = Hue2Rgb(p, q, hue + 1f/3);
            g = Hue2Rgb(p, q, hue);
            b = Hue2Rgb(p, q, hue -  1f/3);
        }

        return new Color(r, g, b, alpha);
    }

    private static float Hue2Rgb(float p, float q, float t){
        // t is wrapped only once, which covers the -1/3..4/3 range the offsets produce when hue is
        // in 0..1.
        if (t < 0) t += 1;
        if (t > 1) t -= 1;
        if (t < 1f/6) return p + (q - p) * 6 * t;
        if (t < 1f/2) return q;
        if (t < 2f/3) return p + (q - p) * (2f/3 - t) * 6;
        return p;
    }

}
