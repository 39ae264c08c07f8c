/*
 * Stand-in for the Windows calls the programs make through DllImport off Windows:
 * kernel32.dll Beep (001/020 Mainframe) and user32.dll ReleaseCapture/SendMessage (the
 * borderless dialogs of 002, 014 and 015). Built into libwincalls.so by wincalls.targets (gcc);
 * the dllmaps in the *.dll.config files here and in the programs' App.config send the calls to it.
 */
#include <errno.h>
#include <time.h>

/*
 * kernel32 Beep(dwFreq, dwDuration): sounds a tone and returns once it has ended. There is no
 * speaker to drive here, so the call keeps its timing: it waits dwDuration milliseconds.
 * Frequencies outside 37..32767 Hz fail (FALSE) as on Windows.
 */
int Beep(unsigned int freq, unsigned int duration)
{
    struct timespec ts;

    if (freq < 37 || freq > 32767)
        return 0;
    ts.tv_sec = duration / 1000;
    ts.tv_nsec = (long)(duration % 1000) * 1000000L;
    while (nanosleep(&ts, &ts) == -1 && errno == EINTR)
        ;
    return 1;
}

/*
 * user32 ReleaseCapture(): gives up the Win32 mouse capture. This process holds none (the
 * windows are X11 windows run by Mono), so there is nothing to release: TRUE.
 */
int ReleaseCapture(void)
{
    return 1;
}

/*
 * user32 SendMessage(hWnd, Msg, wParam, lParam): the dialogs send WM_NCLBUTTONDOWN/HTCAPTION to
 * let the window manager drag them. No Win32 window procedure receives it here; the message is
 * dropped and 0 ("processed") returned.
 */
int SendMessage(void *hWnd, int msg, int wParam, int lParam)
{
    (void)hWnd; (void)msg; (void)wParam; (void)lParam;
    return 0;
}
