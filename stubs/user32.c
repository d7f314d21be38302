/*
 * Stand-in for the Windows host's User32.dll and shell32.dll, so that HKLaunch and HKPlugin run
 * under Mono on Linux. It holds only the entry points that the code calls: a hotkey table that
 * refuses a taken combination as Windows does, a foreground switch that always succeeds, and an
 * icon lookup that finds no icon. The build places it where Mono looks for "User32.dll",
 * "USER32.DLL" and "shell32.dll".
 */
#include <stdint.h>

#define MAX_HOTKEYS 256

typedef struct {
    void *hwnd;
    int id;
    int modifiers;
    int key;
    int used;
} hotkey_entry;

static hotkey_entry hotkeys[MAX_HOTKEYS];

/* Registers (window, id) for the combination; 0 when another (window, id) holds it. */
int RegisterHotKey(void *hwnd, int id, int modifiers, int key)
{
    int slot = -1;
    int i;
    for (i = 0; i < MAX_HOTKEYS; i++) {
        if (!hotkeys[i].used) continue;
        if (hotkeys[i].hwnd == hwnd && hotkeys[i].id == id) slot = i;
        else if (hotkeys[i].modifiers == modifiers && hotkeys[i].key == key) return 0;
    }
    for (i = 0; slot < 0 && i < MAX_HOTKEYS; i++) {
        if (!hotkeys[i].used) slot = i;
    }
    if (slot < 0) return 0;
    hotkeys[slot].hwnd = hwnd;
    hotkeys[slot].id = id;
    hotkeys[slot].modifiers = modifiers;
    hotkeys[slot].key = key;
    hotkeys[slot].used = 1;
    return 1;
}

/* Frees (window, id); 0 when it held nothing. */
int UnregisterHotKey(void *hwnd, int id)
{
    int i;
    for (i = 0; i < MAX_HOTKEYS; i++) {
        if (hotkeys[i].used && hotkeys[i].hwnd == hwnd && hotkeys[i].id == id) {
            hotkeys[i].used = 0;
            return 1;
        }
    }
    return 0;
}

int SetForegroundWindow(void *hwnd)
{
    (void)hwnd;
    return 1;
}

/* Finds no icon, so the callers' own no-icon paths run. */
intptr_t SHGetFileInfo(const char *path, unsigned int attributes, void *info, unsigned int size, unsigned int flags)
{
    (void)path; (void)attributes; (void)info; (void)size; (void)flags;
    return 0;
}

int DestroyIcon(void *icon)
{
    (void)icon;
    return 1;
}
