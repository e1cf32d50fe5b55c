/* Stand-in for Windows' user32.dll off Windows: the desktop is the text file named by
 * HUDDLE_DESKTOP, holding "foreground-pid cursor-x cursor-y". Built as stubs/user32.dll.so. */
#include <stdio.h>
#include <stdlib.h>

typedef struct { int x, y; } Point;

static int load(unsigned *pid, Point *point) {
    const char *path = getenv("HUDDLE_DESKTOP");
    FILE *file = path ? fopen(path, "r") : NULL;
    int ok = file && fscanf(file, "%u %d %d", pid, &point->x, &point->y) == 3;
    if (file) fclose(file);
    return ok;
}

int GetCursorPos(Point *point) { unsigned pid; return load(&pid, point); }

int SetCursorPos(int x, int y) {
    unsigned pid; Point point; FILE *file;
    if (!load(&pid, &point) || !(file = fopen(getenv("HUDDLE_DESKTOP"), "w"))) return 0;
    int ok = fprintf(file, "%u %d %d\n", pid, x, y) > 0;
    return fclose(file) == 0 && ok;
}

/* The desktop has one window, in the foreground while the file can be read. */
void *GetForegroundWindow(void) { unsigned pid; Point point; return (void *)(size_t)load(&pid, &point); }

unsigned GetWindowThreadProcessId(void *window, unsigned *pid) {
    unsigned owner = 0; Point point;
    int ok = window && load(&owner, &point);
    *pid = ok ? owner : 0;
    return ok;
}

static void *awareness;
void *SetThreadDpiAwarenessContext(void *context) { void *old = awareness; awareness = context; return old; }
