/*
 * Icon kinds the UI can ask for: file search, ir_vis, stream types, eight ptz directions, and
 * point, polygon, polyline and shield tools.
 */
namespace LanteRel.ResourceDef
{
    /// <summary> 图标类型
    /// </summary>
    public enum MyIconKind
    {
        /// <summary> 获取文件 </summary>
        file_search,
        ir_vis,
        ptz_down,
        ptz_downleft,
        ptz_downright,
        ptz_left,
        ptz_right,
        ptz_up,
        ptz_upleft,
        ptz_upright,
        temp_stream,
        tool_point,
        tool_polygon,
        tool_polyline,
        tool_shield,
        video_stream,
    }
}
