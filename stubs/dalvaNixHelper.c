/* Stand-in for the engine's native webcam helper (dalvaNixHelper.dll), which drives a capture
 * device these machines lack; DalvaNix.Webcam.WebcamManager calls it. There is one camera,
 * device 0, with a name; asking for any other device gives an empty name. InitCaptureVideo
 * (window handle, device, update ms, motion sensibility) returns 1 for device 0 and starts the
 * capture, and returns 0 for any other device, leaving the capture as it was. GetCaptureVideo
 * gives a frame buffer (a black 160x120 picture, 3 bytes a pixel) while the capture runs, and
 * NULL before InitCaptureVideo or after KillCaptureVideo. WebcamManager only keeps the pointer
 * and reads nothing from the frame. The DllImports use the default calling convention (stdcall
 * on 32-bit Windows; x86-64 Linux has a single one) with int arguments and byte* results. */
#include <stddef.h>

static int running;
static unsigned char frame[160 * 120 * 3];

int InitCaptureVideo(int hWnd, int captureDeviceNum, int updateMs, int motionSensibility)
{
    if (captureDeviceNum != 0)
        return 0;
    running = 1;
    return 1;
}

unsigned char *GetCaptureVideo(void) { return running ? frame : NULL; }

void KillCaptureVideo(void) { running = 0; }

const char *GetCaptureDeviceName(int captureDeviceNum) { return captureDeviceNum == 0 ? "Stand-in camera" : ""; }
