/*
 * Stand-in for the Windows clipboard of user32.dll, for running MVs2 under Mono on Linux.
 * Mono loads it as libuser32.so from the folder of MVs2.exe (the build compiles it there).
 * It holds the clipboard's owner and its one (format, handle) entry; the handle is not read.
 * Each call writes one line to stderr, so a run shows what was put on the clipboard.
 */
#include <stdio.h>

static int is_open;
static unsigned int owner;
static unsigned int entry_format;
static unsigned int entry_handle;

int OpenClipboard(unsigned int hwnd)
{
    if (is_open) {
        fprintf(stderr, "user32 stand-in: OpenClipboard(0x%x) failed: already open\n", hwnd);
        return 0;
    }
    is_open = 1;
    owner = hwnd;
    fprintf(stderr, "user32 stand-in: OpenClipboard(0x%x)\n", hwnd);
    return 1;
}

int EmptyClipboard(void)
{
    if (!is_open) {
        fprintf(stderr, "user32 stand-in: EmptyClipboard failed: not open\n");
        return 0;
    }
    entry_format = 0;
    entry_handle = 0;
    fprintf(stderr, "user32 stand-in: EmptyClipboard, owner 0x%x\n", owner);
    return 1;
}

unsigned int SetClipboardData(unsigned int format, unsigned int handle)
{
    if (!is_open) {
        fprintf(stderr, "user32 stand-in: SetClipboardData(%u, 0x%x) failed: not open\n", format, handle);
        return 0;
    }
    entry_format = format;
    entry_handle = handle;
    fprintf(stderr, "user32 stand-in: SetClipboardData(format %u, handle 0x%x)\n", entry_format, entry_handle);
    return handle;
}

int CloseClipboard(void)
{
    if (!is_open) {
        fprintf(stderr, "user32 stand-in: CloseClipboard failed: not open\n");
        return 0;
    }
    is_open = 0;
    fprintf(stderr, "user32 stand-in: CloseClipboard\n");
    return 1;
}
