/*
 * Option holders for export commands, with no behaviour. The picture and whole-presentation
 * options inherit slide selection from SlidesModel. The video options stand alone, with preset
 * defaults for height, frame rate, quality and slide duration.
 */
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Module.Enum;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace SybeNix.Module
{
    internal class ExportPicModel:SlidesModel
    {
        internal string StrFilePath;
        internal int IntWidth = 1024;
    }

    internal class ExportVideoModel
    {
        internal string StrFilePath = "";
        internal int IntHigh = 720;
        internal int IntFramesPerSecond = 30;
        internal int IntQuality = 85;
        internal int IntSlideDuration = 5;
        internal bool BTime = true;
    }

    internal class ExportAllPPTModel:SlidesModel
    {
        internal string StrExportPath = "";
    }
}
