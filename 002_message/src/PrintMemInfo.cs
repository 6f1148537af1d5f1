/*
 * Unity component that writes device, GPU and application path details to the log once on Awake,
 * and also has a method that logs Profiler heap figures in megabytes. One StringBuilder is reused
 * for each report.
 */
using UnityEngine;
using System.Text;

public class PrintMemInfo : MonoBehaviour
{
    StringBuilder sb = new StringBuilder();
    void Awake()
    {
        PrintSystemInfo();
    }
    void Start()
    {
       
    }
    void PrintSystemInfo()
    {
        // Clearing first keeps an earlier report from prefixing this one, since the builder is
        // shared between both methods.
        sb.Remove(0, sb.Length);
        sb.Append("system info");
        sb.Append("\n SystemInfo.deviceModel: " + SystemInfo.deviceModel);
        sb.Append("\n SystemInfo.deviceName: " + SystemInfo.deviceName);
        sb.Append("\n SystemInfo.deviceType: " + SystemInfo.deviceType);
        sb.Append("\n SystemInfo.graphicsDeviceName: " + SystemInfo.graphicsDeviceName);
        sb.Append("\n SystemInfo.graphicsDeviceVersion: " + SystemInfo.graphicsDeviceVersion);
        sb.Append("\n SystemInfo.graphicsMemorySize: " + SystemInfo.graphicsMemorySize);
        sb.Append("\n SystemInfo.graphicsShaderLevel: " + SystemInfo.graphicsShaderLevel);
        sb.Append("\n SystemInfo.npotSupport: " + SystemInfo.npotSupport);
        sb.Append("\n SystemInfo.operatingSystem: " + SystemInfo.operatingSystem);
        sb.Append("\n SystemInfo.processorCount: " + SystemInfo.processorCount);
        sb.Append("\n SystemInfo.processorType: " + SystemInfo.processorType);
        sb.Append("\n SystemInfo.supportsImageEffects: " + SystemInfo.supportsImageEffects);
        sb.Append("\n SystemInfo.supportedRenderTargetCount: " + SystemInfo.supportedRenderTargetCount);
        sb.Append("\n SystemInfo.supportsRenderTextures: " + SystemInfo.supportsRenderTextures);
        sb.Append("\n SystemInfo.supportsShadows: " + SystemInfo.supportsShadows);
        sb.Append("\n SystemInfo.supportsSparseTextures: " + SystemInfo.supportsSparseTextures);
        sb.Append("\n SystemInfo.systemMemorySize: " + SystemInfo.systemMemorySize);
        sb.Append("\n Application.persistentDataPath: " + Application.persistentDataPath);
        sb.Append("\n Application.streamingAssetsPath: " + Application.streamingAssetsPath);
        sb.Append("\n Application.temporaryCachePath: " + Application.temporaryCachePath);
        // The whole report goes out as a single multi-line info entry.
        LogWrapper.LogInfo(sb.ToString());
    }
    void PrintMem()
    {
        sb.Remove(0, sb.Length);
        sb.Append("Profiler Info");
        // Dividing by 1024 twice converts bytes to whole megabytes with integer truncation, e.g.
        // 1,572,864 bytes gives 1536 and then 1.
        sb.Append("\nProfiler.usedHeapSize: " + Profiler.usedHeapSize/1024/1024);
        sb.Append("\nProfiler.GetMonoHeapSize: " + Profiler.GetMonoHeapSize() / 1024 / 1024);
        sb.Append("\nProfiler.GetMonoUsedSize: " + Profiler.GetMonoUsedSize()/1024/1024);
        LogWrapper.LogInfo(sb.ToString());
    }
}
