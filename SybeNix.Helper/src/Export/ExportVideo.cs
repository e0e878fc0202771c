/*
 * Starts PowerPoint's video export of the active presentation to the model's path with its timing,
 * size, frame-rate and quality settings. A background thread polls CreateVideoStatus once a second
 * until it reports done or failed. On done, the thread opens the video and sets bOprSucc.
 */
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using SybeNix.Module;
using System;
using System.Threading;

namespace SybeNix.Helper.Export
{
    //导出视频文件
    internal class ExportVideo : SlideBases
    {
        /// <summary>
        /// Written from the polling thread; it also becomes true if starting the export throws, and
        /// it stays false if the status ends as failed.
        /// </summary>
        internal bool bOprSucc = false;
        internal void VideoClick(Microsoft.Office.Interop.PowerPoint.Application app,ExportVideoModel videoModel)
        {
            try
            {
                // CreateVideo returns while encoding continues, so completion can only be found by
                // polling the status.
                app.ActivePresentation.CreateVideo(videoModel.StrFilePath, videoModel.BTime, videoModel.IntSlideDuration, videoModel.IntHigh, videoModel.IntFramesPerSecond, videoModel.IntQuality);
                //监视转换视频是否成功
                Thread thread = new Thread(new ParameterizedThreadStart(async (x) =>
                {
                    try
                    {
                    do
                    {
                        await System.Threading.Tasks.Task.Delay(1000);
                    }
                    while (app.ActivePresentation.CreateVideoStatus != PpMediaTaskStatus.ppMediaTaskStatusDone &&
                    app.ActivePresentation.CreateVideoStatus != PpMediaTaskStatus.ppMediaTaskStatusFailed);
                    // The status is read again after the loop to tell a finished video from a
                    // failed one.
                    if (app.ActivePresentation.CreateVideoStatus == PpMediaTaskStatus.ppMediaTaskStatusDone)
                    {
                        //成功打开文件
                        FileCommon.OpenFile(videoModel.StrFilePath);
                        bOprSucc = true;
                    }
                    }
                    catch (Exception ex)
                    {
                        SybeNix.Common.LoggerCommon.Instance.Error(ex, "VideoClick 异常");
                    }
                }));
                thread.Start();
            }
            catch (Exception e) 
            {
                SybeNix.Common.LoggerCommon.Instance.Error(e,"VideoClick 异常");
                bOprSucc = true;
            }
        }
    }
}
