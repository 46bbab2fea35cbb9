/* 替身：Windows 的 User32.dll（程序以 P/Invoke 调用的部分），构建时编译为 libUser32.so 放在程序旁，Mono 在此找到它。
   DestroyIcon 释放 libgdiplus 图像（Mono 上 HICON 即 libgdiplus 图像指针）；
   GetLastInputInfo 给出 X 服务器上最后一次输入的时刻（XScreenSaver 空闲时间），
   以 Mono 的 Environment.TickCount 所用的时钟（CLOCK_MONOTONIC_COARSE，毫秒）计；没有显示器时返回 false。 */
#include <time.h>
#include <X11/Xlib.h>
#include <X11/extensions/scrnsaver.h>

int GdipDisposeImage(void *image);

typedef struct { unsigned cbSize, dwTime; } LASTINPUTINFO;

int DestroyIcon(void *hIcon) { return GdipDisposeImage(hIcon) == 0; }

int GetLastInputInfo(LASTINPUTINFO *plii)
{
    static Display *dpy;
    static XScreenSaverInfo *info;
    struct timespec ts;
    if (!dpy && !(dpy = XOpenDisplay(NULL))) return 0;
    if (!info) info = XScreenSaverAllocInfo();
    if (!XScreenSaverQueryInfo(dpy, DefaultRootWindow(dpy), info)) return 0;
    clock_gettime(CLOCK_MONOTONIC_COARSE, &ts);
    plii->dwTime = (unsigned)(ts.tv_sec * 1000 + ts.tv_nsec / 1000000 - info->idle);
    return 1;
}
