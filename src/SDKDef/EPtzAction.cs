/*
 * PTZ action codes: 0 stops, 1-8 move in eight directions, 9-14 drive zoom, focus and iris, 15-17
 * set, clear and go to presets, 18-19 and 24-29 get or set position values, 20-23 switch light and
 * wiper power, and 30-33 are further named actions.
 */
namespace LanteRel.SDKDef
{
    /// <summary>
    /// <seealso cref="QuarerenAlg.p8_ptz_control_dev"/>
    /// </summary>
    public enum EPtzAction
    {
        Stop = 0,
        MoveUp = 1,
        MoveDown = 2,
        MoveLeft = 3,
        MoveRight = 4,
        MoveLeftUp = 5,
        MoveRightUp = 6,
        MoveLeftDown = 7,
        MoveRightDown = 8,
        ZoomIn = 9,
        ZoomOut = 10,
        FocusFar = 11,
        FocusNear = 12,
        IrisOpen = 13,
        IrisClose = 14,
        PresetSet = 15,
        PresetClear = 16,
        PresetGoto = 17,
        GetPTZ = 18,
        SetPTZ = 19,
        SwitchLightPowerOn = 20,
        SwitchLightPowerOff = 21,
        SwitchWiperPowerOn = 22,
        SwitchWiperPowerOff = 23,
        PtzAction_GetPan = 24,
        PtzAction_SetPan = 25,
        PtzAction_GetTilt = 26,
        PtzAction_SetTilt = 27,
        PtzAction_GetZoom = 28,
        PtzAction_SetZoom = 29,
        PtzAction_B160_Backlight = 30,
        PtzAction_B160_GetVersion = 31,
        PtzAction_B160_W4R4 = 32,
        PtzAction_DC_SuiDong = 33,
    }
}
