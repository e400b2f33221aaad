/*
 * Stand-in for the Windows API (kernel32, user32, shell32, dbghelp, wininet, uxtheme, icmp)
 * that the suite calls through DllImport. Windows is the host the code was written for; here it
 * runs under Mono on Linux, where Mono's dllmap (written beside each assembly by the root
 * Directory.Build.targets) sends those DLL names to this library.
 *
 * It exports only the functions the code imports, with the signatures the code declares.
 * Real work where a job rests on the result: the private-profile (INI) functions on the files
 * the code names, CreateFile as the data layer uses it to tell whether a file is in use,
 * GetTickCount, GetDiskFreeSpaceEx, the cursor on this X display, LoadLibrary/GetProcAddress.
 * WM_COPYDATA reaches the windows of the suite's processes on this X display (see SendMessage).
 * A plain answer where there is nothing on this machine to act on: other window messages go to no
 * window (0), theme queries say "no theme", ICMP echo reports no reply, dumps are not written.
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <dirent.h>
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/mman.h>
#include <sys/stat.h>
#include <sys/statvfs.h>
#include <time.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))
typedef int BOOL;
typedef struct { int left, top, right, bottom; } RECT;
typedef struct { int x, y; } POINT;

/* Mono reads a call's last error (SetLastError = true) from errno, so errors are Windows codes there. */
EXPORT void SetLastError(unsigned code) { errno = (int)code; }

/* ---- paths: the code builds Windows paths (backslashes, any letter case) ---- */

/* Copies a Windows path into out with '/' separators; where a component does not exist with
 * that exact case, the directory entry that matches it ignoring case is used instead. */
static void unix_path(const char *in, char *out, size_t size)
{
    char tmp[4096];
    snprintf(tmp, sizeof tmp, "%s", in ? in : "");
    for (char *p = tmp; *p; p++) if (*p == '\\') *p = '/';
    out[0] = 0;
    char *save = NULL, *part = strtok_r(tmp, "/", &save);
    if (tmp[0] != '/' && in && in[0] != '/' && in[0] != '\\') snprintf(out, size, ".");
    while (part) {
        size_t n = strlen(out);
        snprintf(out + n, size - n, "/%s", part);
        struct stat st;
        if (stat(out, &st) != 0) {
            out[n] = 0;
            DIR *d = opendir(n ? out : "/");
            struct dirent *e;
            while (d && (e = readdir(d)))
                if (strcasecmp(e->d_name, part) == 0) { part = e->d_name; break; }
            snprintf(out + n, size - n, "/%s", part);
            if (d) closedir(d);
        }
        part = strtok_r(NULL, "/", &save);
    }
}

/* ---- kernel32: private-profile (INI) files ---- */

typedef struct { char **lines; int count; } Ini;

static void ini_load(const char *file, Ini *ini)
{
    char path[4096], buf[8192];
    unix_path(file, path, sizeof path);
    ini->lines = NULL; ini->count = 0;
    FILE *f = fopen(path, "r");
    if (!f) return;
    while (fgets(buf, sizeof buf, f)) {
        buf[strcspn(buf, "\r\n")] = 0;
        ini->lines = realloc(ini->lines, sizeof(char *) * (ini->count + 1));
        ini->lines[ini->count++] = strdup(buf);
    }
    fclose(f);
}

static BOOL ini_save(const char *file, Ini *ini)
{
    char path[4096];
    unix_path(file, path, sizeof path);
    FILE *f = fopen(path, "w");
    if (!f) return 0;
    for (int i = 0; i < ini->count; i++) fprintf(f, "%s\r\n", ini->lines[i]);
    return fclose(f) == 0;
}

static void ini_free(Ini *ini)
{
    for (int i = 0; i < ini->count; i++) free(ini->lines[i]);
    free(ini->lines);
}

static char *trim(char *s)
{
    while (isspace((unsigned char)*s)) s++;
    char *e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

/* Name of the section a line opens, or NULL. */
static char *section_of(const char *line, char *buf, size_t size)
{
    snprintf(buf, size, "%s", line);
    char *s = trim(buf);
    if (*s != '[') return NULL;
    char *e = strchr(s, ']');
    if (!e) return NULL;
    *e = 0;
    return trim(s + 1);
}

/* Splits "key=value" into trimmed parts; returns 0 for comments and lines without '='. */
static int key_of(const char *line, char *buf, size_t size, char **key, char **value)
{
    snprintf(buf, size, "%s", line);
    char *s = trim(buf), *eq = strchr(s, '=');
    if (*s == ';' || *s == '#' || !eq) return 0;
    *eq = 0;
    *key = trim(s);
    *value = trim(eq + 1);
    size_t n = strlen(*value);
    if (n >= 2 && ((*value)[0] == '"' || (*value)[0] == '\'') && (*value)[n - 1] == (*value)[0]) {
        (*value)[n - 1] = 0;
        (*value)++;
    }
    return 1;
}

/* Index of the section's header line, or -1; *end gets the index past its last line. */
static int find_section(Ini *ini, const char *app, int *end)
{
    char buf[8192];
    int start = -1;
    for (int i = 0; i < ini->count; i++) {
        char *name = section_of(ini->lines[i], buf, sizeof buf);
        if (!name) continue;
        if (start >= 0) { *end = i; return start; }
        if (strcasecmp(name, app) == 0) start = i;
    }
    *end = ini->count;
    return start;
}

static int find_key(Ini *ini, int start, int end, const char *key)
{
    char buf[8192], *k, *v;
    for (int i = start + 1; i < end; i++)
        if (key_of(ini->lines[i], buf, sizeof buf, &k, &v) && strcasecmp(k, key) == 0) return i;
    return -1;
}

/* Appends a zero-terminated item to a double-zero-terminated list, as Windows fills it. */
static int put_item(char *out, int size, int pos, const char *item)
{
    int n = (int)strlen(item);
    if (pos + n + 2 > size) n = size - pos - 2;
    if (n < 0) return pos;
    memcpy(out + pos, item, n);
    out[pos + n] = 0;
    out[pos + n + 1] = 0;
    return pos + n + 1;
}

/* Empties the caller's buffer as an empty list and loads the file; 0 when there is no buffer. */
static int begin_list(char *out, int size, const char *file, Ini *ini)
{
    if (!out || size <= 0) return 0;
    out[0] = 0;
    if (size > 1) out[1] = 0;
    ini_load(file, ini);
    return 1;
}

EXPORT int GetPrivateProfileString(const char *app, const char *key, const char *def,
                                   char *out, int size, const char *file)
{
    char buf[8192], *k, *v;
    Ini ini;
    int end, pos = 0;
    if (!begin_list(out, size, file, &ini)) return 0;
    if (!app) {                                   /* all section names */
        for (int i = 0; i < ini.count; i++) {
            char *name = section_of(ini.lines[i], buf, sizeof buf);
            if (name) pos = put_item(out, size, pos, name);
        }
    } else {
        int start = find_section(&ini, app, &end);
        if (!key) {                               /* all key names of the section */
            for (int i = start + 1; start >= 0 && i < end; i++)
                if (key_of(ini.lines[i], buf, sizeof buf, &k, &v)) pos = put_item(out, size, pos, k);
        } else {
            int line = start >= 0 ? find_key(&ini, start, end, key) : -1;
            const char *value = def ? def : "";
            if (line >= 0 && key_of(ini.lines[line], buf, sizeof buf, &k, &v)) value = v;
            snprintf(out, size, "%s", value);
            pos = (int)strlen(out);
        }
    }
    ini_free(&ini);
    return pos;
}

EXPORT int GetPrivateProfileInt(const char *app, const char *key, int def, const char *file)
{
    char value[64];
    GetPrivateProfileString(app, key, "", value, sizeof value, file);
    char *end;
    long n = strtol(value, &end, 10);
    return end == value ? def : (int)n;
}

EXPORT BOOL GetPrivateProfileSection(const char *app, char *out, int size, const char *file)
{
    Ini ini;
    int end, pos = 0;
    if (!begin_list(out, size, file, &ini)) return 0;
    int start = app ? find_section(&ini, app, &end) : -1;
    for (int i = start + 1; start >= 0 && i < end; i++) {
        char buf[8192];
        snprintf(buf, sizeof buf, "%s", ini.lines[i]);
        char *line = trim(buf);
        if (*line && *line != ';') pos = put_item(out, size, pos, line);
    }
    ini_free(&ini);
    return pos;
}

/* Replaces lines [from, to) with the given lines. */
static void ini_splice(Ini *ini, int from, int to, char **add, int n)
{
    for (int i = from; i < to; i++) free(ini->lines[i]);
    int count = ini->count - (to - from) + n;
    char **lines = malloc(sizeof(char *) * (count ? count : 1));
    memcpy(lines, ini->lines, sizeof(char *) * from);
    for (int i = 0; i < n; i++) lines[from + i] = strdup(add[i]);
    memcpy(lines + from + n, ini->lines + to, sizeof(char *) * (ini->count - to));
    free(ini->lines);
    ini->lines = lines;
    ini->count = count;
}

EXPORT intptr_t WritePrivateProfileString(const char *app, const char *key, const char *value, const char *file)
{
    Ini ini;
    int end;
    if (!app) return 0;
    ini_load(file, &ini);
    int start = find_section(&ini, app, &end);
    if (!key) {                                   /* delete the section */
        if (start >= 0) ini_splice(&ini, start, end, NULL, 0);
    } else if (value || start >= 0) {
        char line[8192], header[1024];
        snprintf(line, sizeof line, "%s=%s", key, value ? value : "");
        char *add = line;
        if (start < 0) {
            char *lines[2] = { header, line };
            snprintf(header, sizeof header, "[%s]", app);
            ini_splice(&ini, ini.count, ini.count, lines, 2);
        } else {
            int at = find_key(&ini, start, end, key);
            if (at >= 0) ini_splice(&ini, at, at + 1, &add, value ? 1 : 0);
            else if (value) {
                while (end > start + 1 && !*trim(ini.lines[end - 1])) end--;
                ini_splice(&ini, end, end, &add, 1);
            }
        }
    }
    BOOL ok = ini_save(file, &ini);
    ini_free(&ini);
    return ok;
}

/* lpString holds "key=value" items, each zero-terminated, the list ended by an empty item. */
EXPORT BOOL WritePrivateProfileSection(const char *app, const char *items, const char *file)
{
    Ini ini;
    int end, n = 0;
    char *add[512], header[1024];
    if (!app) return 0;
    ini_load(file, &ini);
    int start = find_section(&ini, app, &end);
    snprintf(header, sizeof header, "[%s]", app);
    add[n++] = header;
    for (const char *p = items; p && *p && n < 512; p += strlen(p) + 1) add[n++] = (char *)p;
    if (start < 0) ini_splice(&ini, ini.count, ini.count, add, n);
    else ini_splice(&ini, start, end, add, n);
    BOOL ok = ini_save(file, &ini);
    ini_free(&ini);
    return ok;
}

/* ---- kernel32: files, time, disk, process ---- */

/* Whether any process on this machine holds the file open (Windows refuses an unshared open
 * of such a file). */
static int file_in_use(const struct stat *target)
{
    DIR *procs = opendir("/proc");
    struct dirent *p;
    int used = 0;
    while (!used && procs && (p = readdir(procs))) {
        if (!isdigit((unsigned char)p->d_name[0])) continue;
        char dir[300];
        snprintf(dir, sizeof dir, "/proc/%s/fd", p->d_name);
        DIR *fds = opendir(dir);
        struct dirent *f;
        while (!used && fds && (f = readdir(fds))) {
            char link[600];
            struct stat st;
            snprintf(link, sizeof link, "%s/%s", dir, f->d_name);
            if (f->d_name[0] != '.' && stat(link, &st) == 0)
                used = st.st_dev == target->st_dev && st.st_ino == target->st_ino;
        }
        if (fds) closedir(fds);
    }
    if (procs) closedir(procs);
    return used;
}

/* Opens as Windows would and gives back a handle that stands for the opened file; the check
 * ends there, so the file itself is closed again at once and the handle holds nothing open. */
EXPORT intptr_t CreateFile(const char *name, unsigned access, unsigned share, void *security,
                           unsigned disposition, int flags, void *templ)
{
    char path[4096];
    struct stat st;
    int mode = (access & 3) == 3 || (access & 0xC0000000u) == 0xC0000000u ? O_RDWR
             : (access & 2) || (access & 0x40000000u) ? O_WRONLY : O_RDONLY;
    static const int create[] = { 0, O_CREAT | O_EXCL, O_CREAT | O_TRUNC, 0, O_CREAT, O_TRUNC, O_CREAT };
    unix_path(name, path, sizeof path);
    if (disposition < 7) mode |= create[disposition];
    if (share == 0 && stat(path, &st) == 0 && file_in_use(&st)) {
        errno = 32;                          /* ERROR_SHARING_VIOLATION */
        return -1;
    }
    int fd = open(path, mode, 0644);
    if (fd < 0) {
        errno = errno == ENOENT ? 2 : errno == EEXIST ? 80 : 5;
        return -1;
    }
    close(fd);
    return 0x7ff00000;
}

EXPORT unsigned GetTickCount(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return (unsigned)(ts.tv_sec * 1000u + ts.tv_nsec / 1000000);
}

EXPORT int GetDiskFreeSpaceExA(const char *root, int64_t *avail, int64_t *total, int64_t *free_bytes)
{
    char path[4096];
    struct statvfs s;
    unix_path(root && *root ? root : ".", path, sizeof path);
    while (statvfs(path, &s) != 0) {              /* a drive letter or a folder not made yet: */
        char *slash = strrchr(path, '/');         /* ask its parent, up to the root */
        if (slash && slash != path) *slash = 0;
        else if (strcmp(path, "/") != 0) strcpy(path, "/");
        else { errno = 3; return 0; }
    }
    if (avail) *avail = (int64_t)s.f_bavail * s.f_frsize;
    if (total) *total = (int64_t)s.f_blocks * s.f_frsize;
    if (free_bytes) *free_bytes = (int64_t)s.f_bfree * s.f_frsize;
    return 1;
}

/* The pseudo handle Windows gives for the calling process: -1, which stands for this process wherever it is passed. */
EXPORT void *GetCurrentProcess(void) { return (void *)(intptr_t)-1; }
/* The clock of this machine is not the suite's to set (NTPClient's SetTime): refused as without the privilege. */
EXPORT BOOL SetSystemTime(const void *time) { errno = 1314; return 0; }   /* ERROR_PRIVILEGE_NOT_HELD */
/*
 * -1, -1 empties the process's working set (the strategies' _SwapMemory): its pages stay in memory, first to go when
 * memory is short. Linux's MADV_COLD does that to a mapping, so every mapping of this process gets it (the callers
 * name their own process). Other sizes bound the working set, which Linux keeps no bounds of per process: granted.
 */
EXPORT BOOL SetProcessWorkingSetSize(void *process, int min, int max)
{
    char line[4096];
    unsigned long from, to;
    FILE *maps = min == -1 && max == -1 ? fopen("/proc/self/maps", "r") : NULL;
    while (maps && fgets(line, sizeof line, maps))
        if (sscanf(line, "%lx-%lx", &from, &to) == 2) madvise((void *)from, to - from, MADV_COLD);
    if (maps) fclose(maps);
    return 1;
}
EXPORT BOOL Beep(int frequency, int duration) { usleep(duration > 0 ? duration * 1000 : 0); return 1; }
EXPORT void *LoadLibrary(const char *name)
{
    char path[4096];
    unix_path(name, path, sizeof path);
    void *h = dlopen(path, RTLD_NOW);
    return h ? h : dlopen(name, RTLD_NOW);
}
EXPORT void *GetProcAddress(void *module, const char *name) { return module ? dlsym(module, name) : NULL; }
EXPORT BOOL FreeLibrary(void *module) { return module && dlclose(module) == 0; }

/* Atoms: a name gets a number for as long as it is added. */
static char *atoms[256];
EXPORT unsigned GlobalAddAtom(const char *name)
{
    for (int i = 0; i < 256; i++) if (atoms[i] && strcasecmp(atoms[i], name) == 0) return 0xC000 + i;
    for (int i = 0; i < 256; i++) if (!atoms[i]) { atoms[i] = strdup(name); return 0xC000 + i; }
    return 0;
}
EXPORT unsigned GlobalDeleteAtom(unsigned atom)
{
    unsigned i = atom - 0xC000;
    if (i < 256) { free(atoms[i]); atoms[i] = NULL; }
    return 0;
}

/* ---- user32: the cursor, on this X display through libX11 and libXfixes ---- */

static void *x_display(void **x11)
{
    static void *lib, *display;
    if (!lib) lib = dlopen("libX11.so.6", RTLD_NOW);
    if (lib && !display) {
        void *(*open_display)(const char *) = dlsym(lib, "XOpenDisplay");
        display = open_display ? open_display(NULL) : NULL;
    }
    *x11 = lib;
    return display;
}

static unsigned long x_root(void *x11, void *display)
{
    unsigned long (*root)(void *) = dlsym(x11, "XDefaultRootWindow");
    return root(display);
}

EXPORT int SetCursorPos(int x, int y)
{
    void *x11, *d = x_display(&x11);
    if (!d) return 0;
    int (*warp)(void *, unsigned long, unsigned long, int, int, unsigned, unsigned, int, int) = dlsym(x11, "XWarpPointer");
    int (*flush)(void *) = dlsym(x11, "XFlush");
    warp(d, 0, x_root(x11, d), 0, 0, 0, 0, x, y);
    flush(d);
    return 1;
}

/* Confines the pointer to the rectangle with four pointer barriers (XFixes); NULL frees it. */
EXPORT int ClipCursor(const RECT *r)
{
    static unsigned long barriers[4];
    static void *xfixes;
    void *x11, *d = x_display(&x11);
    if (!d) return 0;
    if (!xfixes) xfixes = dlopen("libXfixes.so.3", RTLD_NOW);
    if (!xfixes) return 0;
    unsigned long (*create)(void *, unsigned long, int, int, int, int, int, int, int *) = dlsym(xfixes, "XFixesCreatePointerBarrier");
    void (*destroy)(void *, unsigned long) = dlsym(xfixes, "XFixesDestroyPointerBarrier");
    int (*flush)(void *) = dlsym(x11, "XFlush");
    for (int i = 0; i < 4; i++) if (barriers[i]) destroy(d, barriers[i]), barriers[i] = 0;
    if (r) {
        unsigned long root = x_root(x11, d);
        /* BarrierPositiveX 1, PositiveY 2, NegativeX 4, NegativeY 8: the side the pointer may cross toward */
        barriers[0] = create(d, root, r->left, r->top, r->left, r->bottom, 1, 0, NULL);
        barriers[1] = create(d, root, r->right - 1, r->top, r->right - 1, r->bottom, 4, 0, NULL);
        barriers[2] = create(d, root, r->left, r->top, r->right, r->top, 2, 0, NULL);
        barriers[3] = create(d, root, r->left, r->bottom - 1, r->right, r->bottom - 1, 8, 0, NULL);
    }
    flush(d);
    return 1;
}

EXPORT BOOL GetCursorPos(POINT *p)
{
    void *x11, *d = x_display(&x11);
    if (!d || !p) return 0;
    int (*query)(void *, unsigned long, unsigned long *, unsigned long *, int *, int *, int *, int *, unsigned *) = dlsym(x11, "XQueryPointer");
    unsigned long root, child;
    int wx, wy;
    unsigned mask;
    return query(d, x_root(x11, d), &root, &child, &p->x, &p->y, &wx, &wy, &mask) ? 1 : 0;
}

/* The tick of the last keyboard or mouse input on the display (the X screen saver's idle time). */
typedef struct { unsigned cbSize, dwTime; } LASTINPUTINFO;
typedef struct { unsigned long window; int state, kind; unsigned long til_or_since, idle, event_mask; } XssInfo;
EXPORT BOOL GetLastInputInfo(LASTINPUTINFO *info)
{
    static void *xss;
    void *x11, *d = x_display(&x11);
    if (!xss) xss = dlopen("libXss.so.1", RTLD_NOW);
    if (!d || !xss || !info) return 0;
    XssInfo *(*alloc)(void) = dlsym(xss, "XScreenSaverAllocInfo");
    int (*query)(void *, unsigned long, XssInfo *) = dlsym(xss, "XScreenSaverQueryInfo");
    XssInfo *x = alloc ? alloc() : NULL;
    BOOL ok = x && query && query(d, x_root(x11, d), x);
    if (ok) info->dwTime = GetTickCount() - (unsigned)x->idle;
    free(x);
    return ok;
}

EXPORT short GetKeyState(int key) { return 0; }
EXPORT int GetSystemMetrics(int index) { return 0; }
EXPORT BOOL ReleaseCapture(void) { return 1; }
EXPORT BOOL MessageBeep(unsigned type) { return 1; }

/* ---- user32: windows and messages. Handles here are Mono's, which are X windows of the display:
 * IsWindow asks the display; no other window is found. Of the messages only WM_COPYDATA is
 * delivered here (LuaFrameWork's MethodFormCppDll hands messages to the windows of its own
 * process through Mono). ---- */

/* Mono's window handles are X windows of the display, so a window of any process of the suite
 * is found there (asked through XCB, which reports a missing window as an answer, not an error). */
typedef struct { unsigned sequence; } XcbCookie;
static void *xcb, *conn;
static void *xcb_display(void)
{
    if (!xcb) xcb = dlopen("libxcb.so.1", RTLD_NOW);
    if (xcb && !conn) conn = ((void *(*)(const char *, int *))dlsym(xcb, "xcb_connect"))(NULL, NULL);
    return conn;
}
EXPORT BOOL IsWindow(void *hwnd)
{
    if (!xcb_display() || !hwnd) return 0;
    XcbCookie (*ask)(void *, unsigned) = dlsym(xcb, "xcb_get_window_attributes");
    void *(*reply)(void *, XcbCookie, void **) = dlsym(xcb, "xcb_get_window_attributes_reply");
    void *error = NULL, *attributes = reply(conn, ask(conn, (unsigned)(uintptr_t)hwnd), &error);
    free(error);
    free(attributes);
    return attributes != NULL;
}

/* WM_COPYDATA between processes: Mono takes an X client message of type _SWF_PostMessageAtom
 * (handle, message, wParam, lParam) from any client as a message posted to that window. Its
 * lParam must point at the COPYDATASTRUCT in the receiver's memory, so every process that loads
 * this library maps one file of the display at the same address below 2 GB (the client message
 * carries 32 bits), and the sender copies the structure and its data into that file, in turn.
 * Windows, too, copies the data for the receiver, so the sender's buffer may go at once. */
#define WM_COPYDATA 0x4A
#define COPYDATA_AT ((char *)0x30000000)
#define COPYDATA_RING (4 << 20)
#define COPYDATA_MAX (1 << 20)
#define COPYDATA_SIZE (64 + COPYDATA_RING + COPYDATA_MAX)
static char *copydata;
__attribute__((constructor)) static void copydata_map(void)
{
    char path[256];
    snprintf(path, sizeof path, "/tmp/.win32-copydata-%u%s", (unsigned)getuid(), getenv("DISPLAY") ? getenv("DISPLAY") : "");
    int fd = open(path, O_RDWR | O_CREAT, 0600);
    if (fd < 0) return;
    struct stat st;
    if (fstat(fd, &st) == 0 && (st.st_size == COPYDATA_SIZE || ftruncate(fd, COPYDATA_SIZE) == 0)) {
        char *p = mmap(COPYDATA_AT, COPYDATA_SIZE, PROT_READ | PROT_WRITE, MAP_SHARED | MAP_FIXED_NOREPLACE, fd, 0);
        if (p == COPYDATA_AT) copydata = p;
        else if (p != MAP_FAILED) munmap(p, COPYDATA_SIZE);
    }
    close(fd);
}

/* The structure as the caller declared it: dwData an IntPtr (cbData at 8, lpData at 16) or a
 * 32-bit dwData (cbData at 4, lpData at 8); the receivers read the first, and cast its dwData to
 * int, so a 32-bit one is widened with its sign as in a 32-bit process (0xF5A40000 stays an int). */
static BOOL send_copydata(void *hwnd, intptr_t wparam, const char *cds)
{
    unsigned cb = *(const unsigned *)(cds + 4);
    int64_t dw = cb ? *(const int *)cds : *(const int64_t *)cds;
    const char *data = *(const char *const *)(cds + (cb ? 8 : 16));
    if (!cb) cb = *(const unsigned *)(cds + 8);
    if (!copydata || cb > COPYDATA_MAX - 32 || !IsWindow(hwnd)) return 0;
    uint64_t at = __atomic_fetch_add((uint64_t *)copydata, (24 + cb + 2 + 15) & ~15u, __ATOMIC_RELAXED) % COPYDATA_RING;
    char *slot = copydata + 64 + at;
    *(int64_t *)slot = dw;
    *(uint64_t *)(slot + 8) = cb;
    *(char **)(slot + 16) = slot + 24;
    memcpy(slot + 24, data, cb);
    memset(slot + 24 + cb, 0, 2);          /* the receivers read it as an ANSI or a UTF-16 string */

    XcbCookie (*intern)(void *, int, unsigned short, const char *) = dlsym(xcb, "xcb_intern_atom");
    unsigned *(*atom)(void *, XcbCookie, void **) = dlsym(xcb, "xcb_intern_atom_reply");
    XcbCookie (*send)(void *, int, unsigned, unsigned, const char *) = dlsym(xcb, "xcb_send_event");
    int (*flush)(void *) = dlsym(xcb, "xcb_flush");
    static unsigned post;
    if (!post) {
        unsigned *reply = atom(conn, intern(conn, 0, 20, "_SWF_PostMessageAtom"), NULL);
        post = reply ? reply[2] : 0;
        free(reply);
    }
    unsigned event[8] = { 33 | 32 << 8, (unsigned)(uintptr_t)hwnd, post,
                          (unsigned)(uintptr_t)hwnd, WM_COPYDATA, (unsigned)wparam, (unsigned)(uintptr_t)slot, 0 };
    send(conn, 0, (unsigned)(uintptr_t)hwnd, 0, (const char *)event);
    return flush(conn) > 0;
}

EXPORT intptr_t SendMessage(void *hwnd, int msg, intptr_t wparam, intptr_t lparam)
{
    if (msg == WM_COPYDATA && lparam) send_copydata(hwnd, wparam, (const char *)lparam);
    return 0;
}
EXPORT intptr_t SendMessageA(void *hwnd, int msg, intptr_t wparam, intptr_t lparam) { return 0; }
EXPORT int PostMessage(void *hwnd, int msg, intptr_t wparam, intptr_t lparam) { return 0; }
EXPORT intptr_t SendMessageTimeout(void *hwnd, unsigned msg, intptr_t wparam, void *lparam,
                                   unsigned flags, unsigned timeout, uintptr_t *result)
{
    if (result) *result = 0;
    if (msg == WM_COPYDATA && lparam && send_copydata(hwnd, wparam, lparam)) return 1;
    errno = 1400;                            /* ERROR_INVALID_WINDOW_HANDLE */
    return 0;
}
EXPORT BOOL GetWindowPlacement(void *hwnd, void *placement) { return 0; }
EXPORT BOOL SetWindowPlacement(void *hwnd, const void *placement) { return 0; }
EXPORT BOOL ChangeWindowMessageFilter(unsigned message, unsigned flag) { return 0; }
EXPORT BOOL IsIconic(void *hwnd) { return 0; }
EXPORT BOOL FlashWindow(void *hwnd, BOOL invert) { return 0; }
EXPORT BOOL ShowWindow(void *hwnd, int cmd) { return 0; }
EXPORT BOOL ShowWindowAsync(void *hwnd, int cmd) { return 0; }
EXPORT BOOL SetForegroundWindow(void *hwnd) { return 0; }
EXPORT BOOL EnumWindows(void *callback, intptr_t param) { return 1; }
EXPORT int EnumChildWindows(void *parent, void *callback, int param) { return 0; }
EXPORT void *FindWindowEx(void *parent, void *after, const char *cls, const char *title) { return NULL; }
EXPORT void *GetParent(void *hwnd) { return NULL; }
EXPORT void *SetParent(void *child, void *parent) { return NULL; }
EXPORT void *WindowFromPoint(POINT p) { return NULL; }
EXPORT int GetWindowText(void *hwnd, char *text, int max) { if (text && max > 0) text[0] = 0; return 0; }
EXPORT int GetWindowThreadProcessId(void *hwnd, unsigned *pid) { if (pid) *pid = 0; return 0; }
EXPORT int GetWindowLong(void *hwnd, int index) { return 0; }
EXPORT int SetWindowLong(void *hwnd, int index, int value) { return 0; }
EXPORT int GetWindowRect(int hwnd, RECT *r) { return 0; }
EXPORT void *GetDC(void *hwnd) { return NULL; }
EXPORT void *GetWindowDC(void *hwnd) { return NULL; }
EXPORT int ReleaseDC(void *hwnd, void *dc) { return 0; }
EXPORT unsigned RegisterHotKey(void *hwnd, unsigned id, unsigned modifiers, unsigned vk) { return 0; }
EXPORT unsigned UnregisterHotKey(void *hwnd, unsigned id) { return 0; }

/* ---- shell32, dbghelp, wininet ---- */

EXPORT int ExtractIconEx(const char *file, int index, void **large, void **small, int n) { return 0; }
/* Above 32 is success: the file is handed to the desktop's opener. */
EXPORT int ShellExecute(void *hwnd, const char *op, const char *file, const char *params, const char *dir, int show)
{
    char path[4096], cmd[8300];
    if (!file) return 2;
    unix_path(file, path, sizeof path);
    snprintf(cmd, sizeof cmd, "xdg-open '%s' >/dev/null 2>&1 &", path);
    return strchr(path, '\'') || system(cmd) != 0 ? 2 : 33;
}
EXPORT BOOL MiniDumpWriteDump(void *process, int pid, void *file, int type, void *exc, void *user, void *callback) { return 0; }
EXPORT BOOL InternetSetOption(void *internet, int option, void *buffer, int length) { return 1; }

/* ---- uxtheme: no visual styles here ---- */

EXPORT int IsThemeActive(void) { return 0; }
EXPORT void *OpenThemeData(void *hwnd, const char *classes) { return NULL; }
EXPORT void CloseThemeData(void *theme) { }
EXPORT void SetWindowTheme(void *hwnd, const char *app, const char *ids) { }
EXPORT void DrawThemeBackground(void *t, void *dc, int part, int state, RECT *r, RECT *clip) { }
EXPORT void DrawThemeEdge(void *t, void *dc, int part, int state, RECT *r, unsigned edge, unsigned flags, RECT *content) { }
EXPORT void DrawThemeIcon(void *t, void *dc, int part, int state, RECT *r, void *images, int index) { }
EXPORT void DrawThemeParentBackground(void *hwnd, void *dc, RECT *r) { }
EXPORT void DrawThemeText(void *t, void *dc, int part, int state, const char *text, int n, unsigned f1, unsigned f2, RECT *r) { }

/* ---- icmp: no echo reply is received here ---- */

EXPORT void *IcmpCreateFile(void) { return (void *)(intptr_t)1; }
EXPORT BOOL IcmpCloseHandle(void *handle) { return 1; }
/* reply is ICMP_ECHO_REPLY: Address, then Status, which reports IP_REQ_TIMED_OUT. */
EXPORT int IcmpSendEcho(void *handle, int address, const char *data, int size, void *options,
                        unsigned *reply, int reply_size, int timeout)
{
    if (reply && reply_size >= 8) reply[1] = 11010;
    errno = 11010;
    return 0;
}
