/*
 * Plain native stand-in for the Windows API functions that Comm.WinAPI.winApi imports from
 * user32, kernel32 and advapi32. Mono on Linux has none of them; Comm.dll.config maps those DLL
 * names to this library. It lets the calls run and returns handles and success; it does not
 * emulate Windows (no hook is ever called, no window is moved, no service is changed).
 */
#include <stdint.h>
#include <string.h>
#include <pthread.h>

typedef struct { int32_t left, top, right, bottom; } RECT;

static intptr_t next_handle = 0x1000;

static void *new_handle(void)
{
    return (void *)__sync_add_and_fetch(&next_handle, 4);
}

/* user32 */
void *GetWindowLong(void *hwnd, int index) { (void)hwnd; (void)index; return 0; }
void *SetWindowsHookEx(int id, void *proc, void *instance, void *thread)
{
    (void)id; (void)proc; (void)instance; (void)thread;
    return new_handle();
}
void *CallNextHookEx(void *hook, int code, void *wparam, void *lparam)
{
    (void)hook; (void)code; (void)wparam; (void)lparam;
    return 0;
}
int UnhookWindowsHookEx(void *hook) { (void)hook; return 1; }
int GetWindowRect(void *hwnd, RECT *rect)
{
    (void)hwnd;
    memset(rect, 0, sizeof(*rect));
    return 1;
}
int SetWindowPos(void *hwnd, int after, int x, int y, int cx, int cy, unsigned flags)
{
    (void)hwnd; (void)after; (void)x; (void)y; (void)cx; (void)cy; (void)flags;
    return 1;
}

/* kernel32 */
void *GetCurrentThreadId(void) { return (void *)(uintptr_t)pthread_self(); }

/* advapi32 */
void *OpenSCManager(const void *machine, const void *database, unsigned access)
{
    (void)machine; (void)database; (void)access;
    return new_handle();
}
void *OpenService(void *manager, const void *name, unsigned access)
{
    (void)manager; (void)name; (void)access;
    return new_handle();
}
int ChangeServiceConfig(void *service, unsigned type, unsigned start, unsigned error,
                        const void *binary, const void *group, void *tag, const void *deps,
                        const void *account, const void *password, const void *display)
{
    (void)service; (void)type; (void)start; (void)error; (void)binary; (void)group;
    (void)tag; (void)deps; (void)account; (void)password; (void)display;
    return 1;
}
int CloseServiceHandle(void *handle) { (void)handle; return 1; }
