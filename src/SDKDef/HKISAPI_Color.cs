namespace LanteRel.SDKDef
{
    /// <summary>
    /// GET
    /// PUT /ISAPI/Image/channels/ID/color
    /// </summary>
    /// <seealso cref="HKISAPI_LensHelper"/>
    public struct HKISAPI_Color
    {
        public int brightnessLevel;
        public int contrastLevel;
        public int saturationLevel;
    }
}
