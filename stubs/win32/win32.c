/*
 * Stand-in for the Windows API (kernel32, user32, gdi32, shell32, winmm) that the program calls
 * through P/Invoke. stubs/win32/win32.targets builds it with gcc into the output folder as
 * libwin32stub.so, and each calling assembly's .config (Mono dllmap) sends its Windows DLL names
 * here. It exports only the functions the project calls, under the names Mono looks up: the "A"
 * name for ANSI and Auto declarations (Mono passes their strings as UTF-8 on Linux), the "W" or
 * plain name for Unicode ones (UTF-16). Each does on this machine what the Windows function does,
 * standing in for Windows 7 SP1; errors go to errno, which Mono reports as the last Win32 error.
 * Window handles and window DCs have 32 significant bits, as on 64-bit Windows (callers keep some
 * of them in an int). Windows Forms windows are Mono's: their messages and standard scroll bars are
 * reached through Mono's embedding API, other programs' windows through X11; GDI objects are the
 * libgdiplus objects Mono's System.Drawing takes for them. Preloaded (LD_PRELOAD), it also gives
 * the program's own file access the memory cards' drive letters and opens the documents it starts
 * with the program registered for them (end of this file).
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <dlfcn.h>
#include <errno.h>
#include <dirent.h>
#include <fcntl.h>
#include <limits.h>
#include <malloc.h>
#include <stddef.h>
#include <pthread.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>
#include <sys/stat.h>
#include <sys/statvfs.h>
#include <sys/time.h>
#include <unistd.h>
#include <utime.h>

typedef int32_t BOOL;
typedef uint32_t DWORD;
typedef uint16_t WCHAR;

#define H32(h) ((intptr_t)(int32_t)(intptr_t)(h))
#define ERROR_PATH_NOT_FOUND 3
#define ERROR_INVALID_PARAMETER 87
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_MOD_NOT_FOUND 126
#define ERROR_NO_SCROLLBARS 1447
#define ERROR_RESOURCE_NAME_NOT_FOUND 1814
#define S_OK 0
#define S_FALSE 1
#define E_FAIL ((int32_t)0x80004005)
#define E_INVALIDARG ((int32_t)0x80070057)

/* ---------- helpers: paths, strings, INI files ---------- */

/* The memory cards in the card reader are the phone stand-in's folders $LORREREN_PHONES/flash/<name>/
   (stubs/IxvaRex); the k-th of them by name is drive 'D' + k. */
static int card_root(int k, char *out, size_t n)
{
	const char *root = getenv("LORREREN_PHONES");
	char dir[PATH_MAX];
	struct dirent **list = NULL;
	struct stat st;
	int found = 0, count;
	if (!root || !*root || k < 0 || k > 'Z' - 'D')
		return 0;
	snprintf(dir, sizeof dir, "%s/flash", root);
	count = scandir(dir, &list, NULL, alphasort);
	for (int i = 0; i < count; i++) {
		if (!found && list[i]->d_name[0] != '.') {
			snprintf(out, n, "%.2048s/%.1024s", dir, list[i]->d_name);
			if (!stat(out, &st) && S_ISDIR(st.st_mode) && k-- == 0)
				found = 1;
		}
		free(list[i]);
	}
	free(list);
	return found;
}

/* A Windows path names a file here with backslashes as slashes; a memory card's drive stands for
   its folder, any other drive for / ("C:\a\b" is /a/b, and the "/:\" the project builds from the
   first character of a Linux path is /). */
static void unix_path(const char *in, char *out, size_t n)
{
	size_t i = 0;
	if (in[0] && in[1] == ':') {
		if (isalpha((unsigned char)in[0]) && card_root(toupper((unsigned char)in[0]) - 'D', out, n))
			i = strlen(out);
		in += 2;
	}
	for (; *in && i + 1 < n; in++)
		out[i++] = *in == '\\' ? '/' : *in;
	if (i == 0)
		out[i++] = '/';
	out[i] = 0;
}

static size_t utf16_to_utf8(const WCHAR *in, char *out, size_t n)
{
	size_t o = 0;
	for (; *in; in++) {
		uint32_t c = *in;
		if (c >= 0xD800 && c < 0xDC00 && in[1] >= 0xDC00 && in[1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (*++in - 0xDC00);
		char b[4];
		int k = c < 0x80 ? (b[0] = c, 1) : c < 0x800 ? (b[0] = 0xC0 | c >> 6, 2)
			: c < 0x10000 ? (b[0] = 0xE0 | c >> 12, 3) : (b[0] = 0xF0 | c >> 18, 4);
		for (int j = 1; j < k; j++)
			b[j] = 0x80 | ((c >> (6 * (k - 1 - j))) & 0x3F);
		if (o + k >= n)
			break;
		memcpy(out + o, b, k);
		o += k;
	}
	out[o] = 0;
	return o;
}

/* Returns the UTF-16 length of in; writes as much as fits into out (n units with the terminator). */
static size_t utf8_to_utf16(const char *in, WCHAR *out, size_t n)
{
	size_t o = 0;
	const unsigned char *s = (const unsigned char *)in;
	while (*s) {
		uint32_t c = *s++;
		int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
		c &= more ? 0x3F >> more : 0x7F;
		while (more-- && (*s & 0xC0) == 0x80)
			c = c << 6 | (*s++ & 0x3F);
		if (c >= 0x10000) {
			if (o + 1 < n)
				out[o] = 0xD800 + ((c - 0x10000) >> 10);
			o++;
			c = 0xDC00 + ((c - 0x10000) & 0x3FF);
		}
		if (o + 1 < n)
			out[o] = c;
		o++;
	}
	if (n)
		out[o < n ? o : n - 1] = 0;
	return o;
}

static char *trim(char *s)
{
	while (isspace((unsigned char)*s))
		s++;
	char *e = s + strlen(s);
	while (e > s && isspace((unsigned char)e[-1]))
		*--e = 0;
	return s;
}

/* The value of key in [section] of an INI file, as the profile functions read it: names match
   without regard to case, the first match wins, blanks and one pair of quotes around the value go. */
static int ini_lookup(const char *file, const char *section, const char *key, char *out, size_t n)
{
	char path[PATH_MAX], line[4096];
	int in = 0, found = 0;
	unix_path(file, path, sizeof path);
	FILE *f = fopen(path, "r");
	if (!f)
		return 0;
	while (!found && fgets(line, sizeof line, f)) {
		char *s = trim(strncmp(line, "\xEF\xBB\xBF", 3) ? line : line + 3), *e;
		if (*s == '[') {
			if ((e = strchr(s, ']')))
				*e = 0, in = !strcasecmp(trim(s + 1), section);
		} else if (in && *s != ';' && (e = strchr(s, '='))) {
			*e = 0;
			if (strcasecmp(trim(s), key))
				continue;
			char *v = trim(e + 1);
			size_t l = strlen(v);
			if (l >= 2 && (*v == '"' || *v == '\'') && v[l - 1] == *v)
				v[l - 1] = 0, v++;
			snprintf(out, n, "%s", v);
			found = 1;
		}
	}
	fclose(f);
	return found;
}

static DWORD copy_out(char *buf, DWORD size, const char *s)
{
	size_t l = strlen(s);
	if (!size)
		return 0;
	if (l >= size)
		l = size - 1;
	memcpy(buf, s, l);
	buf[l] = 0;
	return l;
}

/* ---------- kernel32 ---------- */

typedef struct {
	DWORD dwOSVersionInfoSize, dwMajorVersion, dwMinorVersion, dwBuildNumber, dwPlatformId;
	char szCSDVersion[128];
	uint16_t wServicePackMajor, wServicePackMinor, wSuiteMask;
	uint8_t wProductType, wReserved;
} OSVERSIONINFOEXA;

BOOL GetVersionExA(OSVERSIONINFOEXA *v)
{
	if (v->dwOSVersionInfoSize != offsetof(OSVERSIONINFOEXA, wServicePackMajor) &&
	    v->dwOSVersionInfoSize != sizeof *v) {
		errno = ERROR_INSUFFICIENT_BUFFER;
		return 0;
	}
	v->dwMajorVersion = 6, v->dwMinorVersion = 1, v->dwBuildNumber = 7601, v->dwPlatformId = 2;
	snprintf(v->szCSDVersion, sizeof v->szCSDVersion, "Service Pack 1");
	if (v->dwOSVersionInfoSize == sizeof *v) {
		v->wServicePackMajor = 1, v->wServicePackMinor = 0;
		v->wSuiteMask = 0x100;  /* VER_SUITE_SINGLEUSERTS */
		v->wProductType = 1;    /* VER_NT_WORKSTATION */
		v->wReserved = 0;
	}
	return 1;
}

BOOL GetDiskFreeSpaceExA(const char *dir, uint64_t *avail, uint64_t *total, uint64_t *free_)
{
	char path[PATH_MAX];
	struct statvfs s;
	unix_path(dir ? dir : ".", path, sizeof path);
	if (statvfs(path, &s)) {
		errno = ERROR_PATH_NOT_FOUND;
		return 0;
	}
	if (avail)
		*avail = (uint64_t)s.f_bavail * s.f_frsize;
	if (total)
		*total = (uint64_t)s.f_blocks * s.f_frsize;
	if (free_)
		*free_ = (uint64_t)s.f_bfree * s.f_frsize;
	return 1;
}

/* A volume is the folder given as its root (a memory card here is a folder): its label is the
   folder's name, as for a card mounted at /media/<user>/<label>; its serial number comes from the
   folder's device and inode numbers; its file system is that of the mount holding it. */
BOOL GetVolumeInformationA(const char *root, char *label, DWORD labelSize, DWORD *serial,
			   DWORD *maxComponent, DWORD *flags, char *fsName, DWORD fsNameSize)
{
	char path[PATH_MAX], real[PATH_MAX], line[4096], type[64] = "", mnt[PATH_MAX];
	struct stat st;
	struct statvfs vs;
	size_t best = 0;
	unix_path(root ? root : ".", path, sizeof path);
	if (stat(path, &st) || !S_ISDIR(st.st_mode) || !realpath(path, real) || statvfs(real, &vs)) {
		errno = ERROR_PATH_NOT_FOUND;
		return 0;
	}
	FILE *f = fopen("/proc/self/mounts", "r");
	while (f && fgets(line, sizeof line, f)) {
		char t[64];
		size_t l, j = 0;
		if (sscanf(line, "%*s %4095s %63s", mnt, t) != 2)
			continue;
		for (char *p = mnt; *p; p++)  /* mount points escape blanks as \040 */
			if (*p == '\\' && isdigit((unsigned char)p[1]) && isdigit((unsigned char)p[2]) && isdigit((unsigned char)p[3]))
				mnt[j++] = (p[1] - '0') * 64 + (p[2] - '0') * 8 + (p[3] - '0'), p += 3;
			else
				mnt[j++] = *p;
		mnt[j] = 0;
		l = strlen(mnt);
		if (l >= best && !strncmp(real, mnt, l) && (l == 1 || real[l] == '/' || !real[l]))
			best = l, snprintf(type, sizeof type, "%s", t);
	}
	if (f)
		fclose(f);
	if (serial) {
		uint32_t h = 2166136261u;
		uint64_t id[2] = {st.st_dev, st.st_ino};
		for (size_t i = 0; i < sizeof id; i++)
			h = (h ^ ((unsigned char *)id)[i]) * 16777619u;
		*serial = h;
	}
	if (maxComponent)
		*maxComponent = vs.f_namemax;
	if (flags)  /* case-sensitive search, case-preserved names, Unicode names, read-only volume */
		*flags = 1 | 2 | 4 | (vs.f_flag & ST_RDONLY ? 0x80000 : 0);
	if (label && labelSize)
		copy_out(label, labelSize, strcmp(real, "/") ? strrchr(real, '/') + 1 : "");
	if (fsName && fsNameSize)
		copy_out(fsName, fsNameSize, type);
	return 1;
}

/* This machine's drives: the fixed drive / and, as removable drives D:\, E:\ ..., the memory cards
   (card_root). */
DWORD GetLogicalDriveStringsA(DWORD size, char *buf)
{
	char root[PATH_MAX];
	DWORD used = 0;
	for (int k = -1; k < 0 || card_root(k, root, sizeof root); k++) {
		const char *r = k < 0 ? "/" : (snprintf(root, sizeof root, "%c:\\", 'D' + k), root);
		if (used + strlen(r) + 2 <= size)
			strcpy(buf + used, r);
		used += strlen(r) + 1;
	}
	if (used + 1 > size)
		return used + 1;
	buf[used] = 0;
	return used;
}

DWORD GetDriveTypeA(const char *root)
{
	char path[PATH_MAX], real[PATH_MAX], dir[PATH_MAX], cardsDir[PATH_MAX];
	const char *phones = getenv("LORREREN_PHONES");
	struct stat st;
	unix_path(root ? root : ".", path, sizeof path);
	if (!realpath(path, real) || stat(real, &st) || !S_ISDIR(st.st_mode))
		return 1;  /* DRIVE_NO_ROOT_DIR */
	snprintf(dir, sizeof dir, "%s/flash", phones ? phones : "");
	char *slash = strrchr(real, '/');
	if (phones && *phones && slash > real && realpath(dir, cardsDir))
		return *slash = 0, strcmp(real, cardsDir) ? 3 : 2;  /* DRIVE_FIXED, DRIVE_REMOVABLE */
	return 3;
}

/* Reads named keys (the project passes a section and a key each time). */
DWORD GetPrivateProfileStringA(const char *section, const char *key, const char *def,
			       char *buf, DWORD size, const char *file)
{
	char value[4096];
	if (!section || !key || !file || !ini_lookup(file, section, key, value, sizeof value))
		snprintf(value, sizeof value, "%s", def ? def : ""), trim(value);
	return copy_out(buf, size, value);
}

DWORD GetPrivateProfileIntA(const char *section, const char *key, int32_t def, const char *file)
{
	char value[4096];
	if (!section || !key || !file || !ini_lookup(file, section, key, value, sizeof value) || !*value)
		return def;
	return (DWORD)strtol(value, NULL, 10);
}

DWORD ExpandEnvironmentStringsW(const WCHAR *src, WCHAR *dst, DWORD size)
{
	static char in[32768], out[32768];
	static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
	size_t o = 0;
	pthread_mutex_lock(&lock);
	utf16_to_utf8(src, in, sizeof in);
	for (char *p = in; *p && o + 1 < sizeof out;) {
		char *e = *p == '%' ? strchr(p + 1, '%') : NULL, *v = NULL;
		if (e) {
			*e = 0;
			v = e > p + 1 ? getenv(p + 1) : NULL;
			*e = '%';
		}
		if (v) {  /* a known %NAME% becomes its value; anything else stays as written */
			o += snprintf(out + o, sizeof out - o, "%s", v);
			p = e + 1;
		} else
			out[o++] = *p++;
	}
	out[o < sizeof out ? o : sizeof out - 1] = 0;
	DWORD needed = utf8_to_utf16(out, dst, size) + 1;
	pthread_mutex_unlock(&lock);
	return needed;
}

/* A module loaded as a data file is an open file whose handle has its low bit set, as on Windows;
   any other module is a shared library. */
void *LoadLibraryExW(const WCHAR *name, void *file, DWORD flags)
{
	char utf8[PATH_MAX], path[PATH_MAX];
	void *h;
	utf16_to_utf8(name, utf8, sizeof utf8);
	unix_path(utf8, path, sizeof path);
	if (flags & 2) {  /* LOAD_LIBRARY_AS_DATAFILE */
		int fd = open(path, O_RDONLY | O_CLOEXEC);
		h = fd < 0 ? NULL : (void *)((intptr_t)fd << 1 | 1);
	} else
		h = dlopen(path, RTLD_LAZY);
	if (!h)
		errno = ERROR_MOD_NOT_FOUND;
	return h;
}

BOOL FreeLibrary(void *h)
{
	return (intptr_t)h & 1 ? close((intptr_t)h >> 1) == 0 : dlclose(h) == 0;
}

/* ---------- shell32 ---------- */

/* The user's known folders are the XDG user folders, found as Mono finds them: the XDG_*_DIR
   variable, else user-dirs.dirs, else the folder of that name in the home folder. The path comes
   back whether or not the folder exists; the result tells. */
static int known_folder(int csidl, char *out, size_t n)
{
	static const struct { int csidl; const char *key, *name; } map[] = {
		{0x05, "XDG_DOCUMENTS_DIR", "Documents"}, {0x0d, "XDG_MUSIC_DIR", "Music"},
		{0x0e, "XDG_VIDEOS_DIR", "Videos"}, {0x10, "XDG_DESKTOP_DIR", "Desktop"},
		{0x27, "XDG_PICTURES_DIR", "Pictures"}};
	const char *home = getenv("HOME") ? getenv("HOME") : "/", *cfg = getenv("XDG_CONFIG_HOME"), *v;
	char file[PATH_MAX], line[4096];
	for (size_t i = 0; i < sizeof map / sizeof *map; i++) {
		if (map[i].csidl != (csidl & 0xFF))
			continue;
		if ((v = getenv(map[i].key)) && *v)
			return snprintf(out, n, "%s", v), 0;
		snprintf(out, n, "%s/%s", home, map[i].name);
		snprintf(file, sizeof file, cfg && *cfg ? "%s/user-dirs.dirs" : "%s/.config/user-dirs.dirs",
			 cfg && *cfg ? cfg : home);
		FILE *f = fopen(file, "r");
		while (f && fgets(line, sizeof line, f)) {
			char *s = trim(line), *e = strchr(s, '='), *value;
			if (*s == '#' || !e || strncmp(s, map[i].key, e - s) || strlen(map[i].key) != (size_t)(e - s))
				continue;
			value = e + 1 + (e[1] == '"');
			s = value + strlen(value);
			if (s > value && s[-1] == '"')
				*--s = 0;
			if (!strncmp(value, "$HOME", 5))
				snprintf(out, n, "%s%s", home, value + 5);
			else
				snprintf(out, n, "%s", value);
		}
		if (f)
			fclose(f);
		if (csidl & 0x8000)  /* CSIDL_FLAG_CREATE */
			for (char *p = out + 1;; p++)
				if (!*p || *p == '/') {
					char c = *p;
					*p = 0;
					mkdir(out, 0755);
					if (!(*p = c))
						break;
				}
		return access(out, F_OK);
	}
	return -2;
}

int32_t SHGetFolderPathA(void *hwnd, int32_t csidl, void *token, DWORD flags, char *path)
{
	char p[PATH_MAX];
	int r = known_folder(csidl, p, sizeof p);
	if (r == -2 || strlen(p) >= 260) {
		*path = 0;
		return E_INVALIDARG;
	}
	strcpy(path, p);
	return r ? S_FALSE : S_OK;
}

int32_t SHGetFolderPathW(void *hwnd, int32_t csidl, void *token, DWORD flags, WCHAR *path)
{
	char p[PATH_MAX];
	int r = known_folder(csidl, p, sizeof p);
	if (r == -2 || utf8_to_utf16(p, path, 260) >= 260) {
		*path = 0;
		return E_INVALIDARG;
	}
	return r ? E_FAIL : S_OK;
}

/* The folder's desktop.ini names its display name as LocalizedResourceName=@module,-id. */
int32_t SHGetLocalizedName(const WCHAR *folder, WCHAR *module, uint32_t cch, int32_t *id)
{
	char path[PATH_MAX], value[4096];
	size_t l = utf16_to_utf8(folder, path, sizeof path - 12);
	snprintf(path + l, sizeof path - l, "\\desktop.ini");
	char *comma;
	if (!ini_lookup(path, ".ShellClassInfo", "LocalizedResourceName", value, sizeof value) ||
	    *value != '@' || !(comma = strrchr(value, ',')))
		return E_FAIL;
	*comma = 0;
	*id = abs(atoi(comma + 1));
	utf8_to_utf16(value + 1, module, cch);
	return S_OK;
}

/* ---------- user32: messages, DCs, settings, sound ---------- */

/* The same name gives the same message number in every process (names compare without case). */
uint32_t RegisterWindowMessageA(const char *name)
{
	uint32_t h = 2166136261u;
	if (!name || !*name) {
		errno = ERROR_INVALID_PARAMETER;
		return 0;
	}
	for (; *name; name++)
		h = (h ^ (unsigned char)toupper((unsigned char)*name)) * 16777619u;
	return 0xC000 + h % 0x4000;
}

/* No other program here listens for the project's messages: as on Windows when there is no
   recipient, the broadcast succeeds. */
int32_t BroadcastSystemMessage(DWORD flags, DWORD *recipients, uint32_t msg, intptr_t w, intptr_t l)
{
	return 1;
}

/* Dragging windows in full is the window manager's choice here, with no setting to change. */
BOOL SystemParametersInfoA(uint32_t action, uint32_t param, void *pv, uint32_t winIni)
{
	if (action == 37)  /* SPI_SETDRAGFULLWINDOWS */
		return 1;
	errno = ERROR_INVALID_PARAMETER;
	return 0;
}

/* No sound leaves this machine: as on Windows with nothing to hear it, a wave sound (RIFF WAVE, in
   memory or in a file) is taken and played to no one; anything else fails. */
BOOL PlaySoundA(const char *sound, void *module, DWORD flags)
{
	char head[12] = "", path[PATH_MAX];
	if (!sound)
		return 1;
	if (flags & 4)  /* SND_MEMORY */
		memcpy(head, sound, sizeof head);
	else {
		unix_path(sound, path, sizeof path);
		FILE *f = fopen(path, "rb");
		if (f)
			fread(head, 1, sizeof head, f), fclose(f);
	}
	return !memcmp(head, "RIFF", 4) && !memcmp(head + 8, "WAVE", 4);
}

/* X11, libgdiplus and cairo, loaded as Mono loads them. */
typedef struct _XDisplay Display;
typedef unsigned long XID;
static struct {
	Display *(*OpenDisplay)(const char *);
	XID (*DefaultRootWindow)(Display *);
	int (*DefaultScreen)(Display *);
	int (*QueryTree)(Display *, XID, XID *, XID *, XID **, unsigned *);
	int (*FetchName)(Display *, XID, char **);
	int (*GetClassHint)(Display *, XID, char **);
	int (*GetWindowAttributes)(Display *, XID, void *);
	int (*IconifyWindow)(Display *, XID, int);
	int (*MapWindow)(Display *, XID);
	int (*UnmapWindow)(Display *, XID);
	int (*Flush)(Display *);
	int (*Free)(void *);
	void *(*SetErrorHandler)(int (*)(Display *, void *));
	int (*CreateFromXDrawable_linux)(XID, Display *, void **);
	int (*DeleteGraphics)(void *);
	int (*GetDpiX)(void *, float *);
	int (*GetDpiY)(void *, float *);
	int (*Startup)(uintptr_t *, const void *, void *);
	int (*CreateBitmapFromScan0)(int, int, int, int, void *, void **);
	int (*BitmapLockBits)(void *, const int32_t *, uint32_t, int, void *);
	int (*BitmapUnlockBits)(void *, void *);
	int (*DisposeImage)(void *);
	void *(*cairo_get_target)(void *);
	void *(*cairo_image_surface_create_for_data)(void *, int, int, int, int);
	void *(*cairo_create)(void *);
	void (*cairo_set_source_surface)(void *, void *, double, double);
	void (*cairo_set_operator)(void *, int);
	void (*cairo_paint)(void *);
	void (*cairo_destroy)(void *);
	void (*cairo_surface_destroy)(void *);
} X;
static Display *dc_display;
static __thread Display *thread_display;
static int (*previous_x_error)(Display *, void *);

/* X errors on this library's connections (a window gone meanwhile) are the failed call's result. */
static int x_error(Display *d, void *event)
{
	return d == dc_display || d == thread_display || !previous_x_error ? 0 : previous_x_error(d, event);
}

static void load_x(void)
{
	static const char *names[] = {"XOpenDisplay", "XDefaultRootWindow", "XDefaultScreen", "XQueryTree",
		"XFetchName", "XGetClassHint", "XGetWindowAttributes", "XIconifyWindow", "XMapWindow",
		"XUnmapWindow", "XFlush", "XFree", "XSetErrorHandler", "GdipCreateFromXDrawable_linux",
		"GdipDeleteGraphics", "GdipGetDpiX", "GdipGetDpiY", "GdiplusStartup", "GdipCreateBitmapFromScan0",
		"GdipBitmapLockBits", "GdipBitmapUnlockBits", "GdipDisposeImage", "cairo_get_target",
		"cairo_image_surface_create_for_data", "cairo_create", "cairo_set_source_surface",
		"cairo_set_operator", "cairo_paint", "cairo_destroy", "cairo_surface_destroy"};
	struct { uint32_t version; void *callback; BOOL noThread, noCodecs; } input = {1, NULL, 0, 0};
	uintptr_t token;
	void *x11 = dlopen("libX11.so.6", RTLD_LAZY), *gdip = dlopen("libgdiplus.so.0", RTLD_LAZY);
	void *cairo = dlopen("libcairo.so.2", RTLD_LAZY);
	for (size_t i = 0; i < sizeof names / sizeof *names; i++)
		((void **)&X)[i] = dlsym(i < 13 ? x11 : i < 22 ? gdip : cairo, names[i]);
	if (X.SetErrorHandler)
		previous_x_error = X.SetErrorHandler(x_error);
	if (X.Startup)  /* as Mono's System.Drawing does; a second start is a no-op */
		X.Startup(&token, &input, NULL);
}

static pthread_once_t x_loaded = PTHREAD_ONCE_INIT;

static Display *open_display(Display **d)
{
	pthread_once(&x_loaded, load_x);
	if (!*d && X.OpenDisplay && X.CreateFromXDrawable_linux)
		*d = X.OpenDisplay(NULL);
	return *d;
}

/* A device context is a libgdiplus Graphics of the window (0: the screen), which is what Mono's
   Graphics.FromHdc takes, with the screen's resolution. It is kept as a copy in the low 2 GB so that
   its handle fits 32 bits; the original is released with it. */
#define DC_MAGIC 0x57494E44434D4147ull
static intptr_t get_dc(intptr_t hwnd)
{
	static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
	void *g = NULL;
	uint64_t *block = MAP_FAILED;
	pthread_mutex_lock(&lock);
	Display *d = open_display(&dc_display);
	if (d && !X.CreateFromXDrawable_linux(hwnd ? (XID)hwnd : X.DefaultRootWindow(d), d, &g) && g) {
		size_t n = malloc_usable_size(g);
		block = mmap(NULL, 32 + n, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_32BIT, -1, 0);
		if (block != MAP_FAILED)
			block[0] = DC_MAGIC, block[1] = (uintptr_t)g, block[2] = 32 + n, memcpy(block + 4, g, n);
		else
			X.DeleteGraphics(g);
	}
	pthread_mutex_unlock(&lock);
	return block == MAP_FAILED ? 0 : (intptr_t)(block + 4);
}

static uint64_t *dc_block(intptr_t hdc)
{
	uint64_t *block = (uint64_t *)H32(hdc) - 4;
	return hdc && block[0] == DC_MAGIC ? block : NULL;
}

intptr_t GetDC(intptr_t hwnd)
{
	return get_dc(H32(hwnd));
}

/* Mono draws a window's frame itself, so the window DC covers the same X window. */
intptr_t GetWindowDC(intptr_t hwnd)
{
	return get_dc(H32(hwnd));
}

int32_t ReleaseDC(intptr_t hwnd, intptr_t hdc)
{
	uint64_t *block = dc_block(hdc);
	if (!block)
		return 0;
	X.DeleteGraphics((void *)(uintptr_t)block[1]);
	block[0] = 0;
	munmap(block, block[2]);
	return 1;
}

/* ---------- gdi32 ---------- */

int32_t GetDeviceCaps(intptr_t hdc, int32_t index)
{
	uint64_t *block = dc_block(hdc);
	float dpi = 0;
	if (!block)
		return 0;
	if (index == 88)  /* LOGPIXELSX */
		X.GetDpiX((void *)(uintptr_t)block[1], &dpi);
	else if (index == 90)  /* LOGPIXELSY */
		X.GetDpiY((void *)(uintptr_t)block[1], &dpi);
	return (int32_t)(dpi + 0.5f);
}

/* A memory DC holds the bitmap selected into it; a bitmap is a libgdiplus Bitmap, which is what
   Mono's Image.FromHbitmap takes. */
#define MEMDC_MAGIC 0x57494E4D454D4443ull
typedef struct { uint64_t magic; void *bitmap; } MEMDC;

static MEMDC *mem_dc(intptr_t hdc)
{
	return hdc && ((MEMDC *)hdc)->magic == MEMDC_MAGIC ? (MEMDC *)hdc : NULL;
}

intptr_t CreateCompatibleDC(intptr_t hdc)
{
	MEMDC *dc = calloc(1, sizeof *dc);
	if (dc)
		dc->magic = MEMDC_MAGIC;
	return (intptr_t)dc;
}

void *CreateCompatibleBitmap(intptr_t hdc, int32_t width, int32_t height)
{
	void *bitmap = NULL;
	pthread_once(&x_loaded, load_x);
	if (width > 0 && height > 0 && X.CreateBitmapFromScan0)
		X.CreateBitmapFromScan0(width, height, 0, 0x26200A, NULL, &bitmap);  /* PixelFormat32bppArgb */
	return bitmap;
}

void *SelectObject(intptr_t hdc, void *object)
{
	MEMDC *dc = mem_dc(hdc);
	void *previous = dc ? dc->bitmap : NULL;
	if (dc)
		dc->bitmap = object;
	return previous;
}

/* Copies (SRCCOPY) from a DC of a Graphics (a window's, or one of GetDC) into a memory DC's bitmap:
   the Graphics' cairo context (its second field in libgdiplus) gives the source surface. */
BOOL BitBlt(intptr_t dst, int32_t x, int32_t y, int32_t w, int32_t h, intptr_t src, int32_t sx, int32_t sy, DWORD rop)
{
	MEMDC *dc = mem_dc(dst);
	int32_t rect[4] = {x, y, w, h};
	struct { uint32_t width, height; int32_t stride, format; void *scan0; uintptr_t reserved; } bits;
	if (!dc || !dc->bitmap || !src || rop != 0xCC0020 ||
	    X.BitmapLockBits(dc->bitmap, rect, 3, 0x26200A, &bits)) {  /* ImageLockModeRead | Write */
		errno = ERROR_INVALID_PARAMETER;
		return 0;
	}
	void *target = X.cairo_image_surface_create_for_data(bits.scan0, 0, w, h, bits.stride);  /* ARGB32 */
	void *cr = X.cairo_create(target);
	X.cairo_set_source_surface(cr, X.cairo_get_target(((void **)src)[1]), -sx, -sy);
	X.cairo_set_operator(cr, 1);  /* CAIRO_OPERATOR_SOURCE */
	X.cairo_paint(cr);
	X.cairo_destroy(cr);
	X.cairo_surface_destroy(target);
	X.BitmapUnlockBits(dc->bitmap, &bits);
	return 1;
}

/* DCs are not GDI objects: as on Windows, DeleteObject leaves them (DeleteDC frees them). */
BOOL DeleteObject(void *object)
{
	return object && !mem_dc((intptr_t)object) && !X.DisposeImage(object);
}

/* Frees a memory DC; the bitmap selected into it is left for DeleteObject. */
BOOL DeleteDC(intptr_t hdc)
{
	MEMDC *dc = mem_dc(hdc);
	if (!dc)
		return 0;
	dc->magic = 0;
	free(dc);
	return 1;
}

/* ---------- user32: Windows Forms windows, through Mono ---------- */

typedef struct _MonoObject MonoObject;
typedef struct _MonoClass MonoClass;
typedef struct _MonoMethod MonoMethod;
typedef struct _MonoImage MonoImage;
extern MonoImage *mono_image_loaded(const char *name);
extern MonoClass *mono_class_from_name(MonoImage *image, const char *name_space, const char *name);
extern MonoMethod *mono_class_get_method_from_name(MonoClass *klass, const char *name, int param_count);
extern MonoClass *mono_class_get_parent(MonoClass *klass);
extern MonoClass *mono_object_get_class(MonoObject *obj);
extern MonoMethod *mono_object_get_virtual_method(MonoObject *obj, MonoMethod *method);
extern MonoObject *mono_runtime_invoke(MonoMethod *method, void *obj, void **params, MonoObject **exc);
extern MonoObject *mono_object_isinst(MonoObject *obj, MonoClass *klass);
extern void *mono_object_unbox(MonoObject *obj);
extern uintptr_t mono_array_length(void *array);
extern char *mono_array_addr_with_size(void *array, int size, uintptr_t idx);

static MonoClass *forms_class(const char *name)
{
	MonoImage *image = mono_image_loaded("System.Windows.Forms");
	return image ? mono_class_from_name(image, "System.Windows.Forms", name) : NULL;
}

/* Calls a method of klass (static) or of obj's class or a base class; NULL when it throws. */
static MonoObject *call(MonoClass *klass, MonoObject *obj, const char *name, int n, void **args)
{
	MonoMethod *m = NULL;
	MonoObject *exc = NULL, *r;
	for (MonoClass *k = obj ? mono_object_get_class(obj) : klass; k && !m; k = mono_class_get_parent(k))
		m = mono_class_get_method_from_name(k, name, n);
	if (!m)
		return NULL;
	r = mono_runtime_invoke(obj ? mono_object_get_virtual_method(obj, m) : m, obj, args, &exc);
	return exc ? NULL : r;
}

static int get_int(MonoObject *obj, const char *getter)
{
	MonoObject *r = call(NULL, obj, getter, 0, NULL);
	return r ? *(int32_t *)mono_object_unbox(r) : 0;
}

static int get_bool(MonoObject *obj, const char *getter)
{
	MonoObject *r = call(NULL, obj, getter, 0, NULL);
	return r && *(uint8_t *)mono_object_unbox(r);
}

static void set_int(MonoObject *obj, const char *setter, int32_t value)
{
	void *args[] = {&value};
	call(NULL, obj, setter, 1, args);
}

/* A window's standard scroll bar is, in Mono, the implicit scroll bar control inside it. */
static MonoObject *standard_bar(intptr_t hwnd, int vertical)
{
	void *args[] = {&hwnd};
	MonoClass *bar = forms_class(vertical ? "ImplicitVScrollBar" : "ImplicitHScrollBar");
	MonoObject *control = bar ? call(forms_class("Control"), NULL, "FromHandle", 1, args) : NULL;
	MonoObject *controls = control ? call(NULL, control, "get_Controls", 0, NULL) : NULL;
	MonoObject *all = controls ? call(NULL, controls, "GetAllControls", 0, NULL) : NULL;
	for (uintptr_t i = 0; all && i < mono_array_length(all); i++) {
		MonoObject *c = *(MonoObject **)mono_array_addr_with_size(all, sizeof(void *), i);
		if (c && mono_object_isinst(c, bar))
			return c;
	}
	return NULL;
}

/* Moves the bar's thumb, kept between the minimum and the last page; the control scrolls with it. */
static int32_t set_position(MonoObject *bar, int32_t pos)
{
	int32_t min = get_int(bar, "get_Minimum");
	int32_t last = get_int(bar, "get_Maximum") - get_int(bar, "get_LargeChange") + 1;
	pos = pos > last ? last : pos;
	set_int(bar, "set_Value", pos < min ? min : pos);
	return get_int(bar, "get_Value");
}

typedef struct {
	uint32_t cbSize, fMask;
	int32_t nMin, nMax;
	uint32_t nPage;
	int32_t nPos, nTrackPos;
} SCROLLINFO;

BOOL GetScrollInfo(intptr_t hwnd, int32_t which, SCROLLINFO *si)
{
	MonoObject *bar = which == 0 || which == 1 ? standard_bar(H32(hwnd), which) : NULL;
	if (!si || si->cbSize != sizeof *si) {
		errno = ERROR_INVALID_PARAMETER;
		return 0;
	}
	if (!bar || !get_bool(bar, "get_Visible")) {
		errno = ERROR_NO_SCROLLBARS;
		return 0;
	}
	if (si->fMask & 1)  /* SIF_RANGE */
		si->nMin = get_int(bar, "get_Minimum"), si->nMax = get_int(bar, "get_Maximum");
	if (si->fMask & 2)  /* SIF_PAGE */
		si->nPage = get_int(bar, "get_LargeChange");
	if (si->fMask & 4)  /* SIF_POS */
		si->nPos = get_int(bar, "get_Value");
	if (si->fMask & 0x10)  /* SIF_TRACKPOS */
		si->nTrackPos = get_int(bar, "get_Value");
	return 1;
}

int32_t SetScrollInfo(intptr_t hwnd, int32_t which, const SCROLLINFO *si, BOOL redraw)
{
	MonoObject *bar = which == 0 || which == 1 ? standard_bar(H32(hwnd), which) : NULL;
	if (!bar || !si || si->cbSize != sizeof *si)
		return 0;
	if (si->fMask & 1)
		set_int(bar, "set_Minimum", si->nMin), set_int(bar, "set_Maximum", si->nMax);
	if (si->fMask & 2)
		set_int(bar, "set_LargeChange", si->nPage);
	return si->fMask & 4 ? set_position(bar, si->nPos) : get_int(bar, "get_Value");
}

typedef struct {
	uint32_t cbSize;
	int32_t rcScrollBar[4], dxyLineButton, xyThumbTop, xyThumbBottom, reserved, rgstate[6];
} SCROLLBARINFO;

/* Fills the bar's state: hidden (STATE_SYSTEM_INVISIBLE) or disabled (STATE_SYSTEM_UNAVAILABLE). */
BOOL GetScrollBarInfo(intptr_t hwnd, int32_t object, SCROLLBARINFO *info)
{
	if (!info || info->cbSize != sizeof *info || (object != -5 && object != -6)) {
		errno = ERROR_INVALID_PARAMETER;
		return 0;
	}
	MonoObject *bar = standard_bar(H32(hwnd), object == -5);  /* OBJID_VSCROLL, OBJID_HSCROLL */
	memset((char *)info + 4, 0, sizeof *info - 4);
	info->rgstate[0] = !bar || !get_bool(bar, "get_Visible") ? 0x8000 : get_bool(bar, "get_Enabled") ? 0 : 1;
	return 1;
}

int32_t GetSystemMetrics(int32_t index)
{
	MonoClass *info = forms_class("SystemInformation");
	MonoObject *r = !info ? NULL
		: index == 2 ? call(info, NULL, "get_VerticalScrollBarWidth", 0, NULL)     /* SM_CXVSCROLL */
		: index == 3 ? call(info, NULL, "get_HorizontalScrollBarHeight", 0, NULL)  /* SM_CYHSCROLL */
		: NULL;
	return r ? *(int32_t *)mono_object_unbox(r) : 0;
}

/* Delivers the message to the window procedure. Windows' list and tree views scroll on
   WM_VSCROLL/WM_HSCROLL from their standard bars; Mono's leave that to their bar, so it is moved
   here. */
intptr_t SendMessageA(intptr_t hwnd, uint32_t msg, intptr_t w, intptr_t l)
{
	int32_t message = msg;
	intptr_t window = H32(hwnd);
	void *args[] = {&window, &message, &w, &l};
	MonoObject *r = call(forms_class("XplatUI"), NULL, "SendMessage", 4, args);
	MonoObject *bar = (msg == 0x114 || msg == 0x115) && !l ? standard_bar(window, msg == 0x115) : NULL;
	if (bar) {
		int32_t pos = get_int(bar, "get_Value"), line = get_int(bar, "get_SmallChange");
		int32_t page = get_int(bar, "get_LargeChange");
		switch (w & 0xFFFF) {
		case 0: pos -= line; break;             /* SB_LINEUP */
		case 1: pos += line; break;             /* SB_LINEDOWN */
		case 2: pos -= page; break;             /* SB_PAGEUP */
		case 3: pos += page; break;             /* SB_PAGEDOWN */
		case 4: case 5: pos = (w >> 16) & 0xFFFF; break;  /* SB_THUMBPOSITION, SB_THUMBTRACK */
		case 6: pos = INT32_MIN; break;         /* SB_TOP */
		case 7: pos = INT32_MAX; break;         /* SB_BOTTOM */
		}
		set_position(bar, pos);
	}
	return r ? *(intptr_t *)mono_object_unbox(r) : 0;
}

BOOL ReleaseCapture(void)
{
	intptr_t window = 0;
	uint8_t confined;
	int32_t area[4];
	void *info[] = {&window, &confined, area}, *args[] = {&window};
	MonoClass *xplat = forms_class("XplatUI");
	if (xplat)
		call(xplat, NULL, "GrabInfo", 3, info);
	if (window)
		call(xplat, NULL, "UngrabWindow", 1, args);
	return 1;
}

/* ---------- user32: top-level windows of all programs, through X11 ---------- */

typedef struct {
	int x, y, width, height, border_width, depth;
	void *visual;
	XID root;
	int class_, bit_gravity, win_gravity, backing_store;
	unsigned long backing_planes, backing_pixel;
	int save_under;
	XID colormap;
	int map_installed, map_state;
	long all_event_masks, your_event_mask, do_not_propagate_mask;
	int override_redirect;
	void *screen;
} XWindowAttributes;

static Display *window_display(void)
{
	return open_display(&thread_display);
}

BOOL IsWindowVisible(intptr_t hwnd)
{
	XWindowAttributes a;
	Display *d = window_display();
	return d && X.GetWindowAttributes(d, H32(hwnd), &a) && a.map_state == 2;  /* IsViewable */
}

BOOL ShowWindow(intptr_t hwnd, int32_t cmd)
{
	Display *d = window_display();
	BOOL was = IsWindowVisible(hwnd);
	if (!d)
		return 0;
	if (cmd == 0)  /* SW_HIDE */
		X.UnmapWindow(d, H32(hwnd));
	else if (cmd == 2 || cmd == 6 || cmd == 7 || cmd == 11)  /* the minimizing commands */
		X.IconifyWindow(d, H32(hwnd), X.DefaultScreen(d));
	else
		X.MapWindow(d, H32(hwnd));
	X.Flush(d);
	return was;
}

int32_t GetWindowTextA(intptr_t hwnd, char *buf, int32_t size)
{
	char *name = NULL;
	Display *d = window_display();
	int32_t n = size > 0 ? copy_out(buf, size, d && X.FetchName(d, H32(hwnd), &name) && name ? name : "") : 0;
	if (name)
		X.Free(name);
	return n;
}

int32_t GetClassNameA(intptr_t hwnd, char *buf, int32_t size)
{
	char *hint[2] = {NULL, NULL};  /* XClassHint: instance name, class name */
	Display *d = window_display();
	int32_t n = size > 0 ? copy_out(buf, size, d && X.GetClassHint(d, H32(hwnd), hint) && hint[1] ? hint[1] : "") : 0;
	for (int i = 0; i < 2; i++)
		if (hint[i])
			X.Free(hint[i]);
	return n;
}

/* Calls back with each top-level window (the root window's children) until the callback says 0. */
BOOL EnumWindows(int32_t (*callback)(intptr_t, intptr_t), intptr_t param)
{
	XID root, parent, *children = NULL;
	unsigned n = 0;
	Display *d = window_display();
	if (d && X.QueryTree(d, X.DefaultRootWindow(d), &root, &parent, &children, &n))
		for (unsigned i = 0; i < n && callback(children[i], param); i++)
			;
	if (children)
		X.Free(children);
	return 1;
}

intptr_t FindWindowA(const char *cls, const char *title)
{
	XID root, parent, *children = NULL, found = 0;
	unsigned n = 0;
	char name[1024];
	Display *d = window_display();
	if (d && X.QueryTree(d, X.DefaultRootWindow(d), &root, &parent, &children, &n))
		for (unsigned i = 0; i < n && !found; i++)
			if ((!cls || (GetClassNameA(children[i], name, sizeof name), !strcasecmp(name, cls))) &&
			    (!title || (GetWindowTextA(children[i], name, sizeof name), !strcmp(name, title))))
				found = children[i];
	if (children)
		X.Free(children);
	return found;
}

/* Modules here (shared libraries, data files) hold no Windows string tables. */
int32_t LoadStringW(void *module, uint32_t id, WCHAR *buf, int32_t size)
{
	if (buf && size > 0)
		*buf = 0;
	errno = ERROR_RESOURCE_NAME_NOT_FOUND;
	return 0;
}

/* ---------- drive letters in the program's own file access ---------- */

/* With this library in LD_PRELOAD (README, tests/Tests.csproj), the C library's file calls below
   reach a memory card through its drive letter: Mono passes "E:\Music\a.mp3" on as
   "<current folder>/E:\Music\a.mp3", which is the card's folder + /Music/a.mp3 here. Other paths
   pass unchanged. */
static const char *drive_path(const char *path, char *buf)
{
	char root[PATH_MAX];
	for (const char *c = path; c && *c; c++)
		if ((c == path || c[-1] == '/') && isalpha((unsigned char)c[0]) && c[1] == ':' &&
		    (c[2] == '\\' || c[2] == '/' || !c[2]))
			return card_root(toupper((unsigned char)c[0]) - 'D', root, sizeof root) ?
				(unix_path(c, buf, PATH_MAX), buf) : path;
	return path;
}

#define NEXT(name) static __typeof__(name) *next; if (!next) next = (__typeof__(name) *)dlsym(RTLD_NEXT, #name)
#define ON_DRIVES(ret, name, params, ...) \
	ret name params \
	{ \
		char buf[PATH_MAX]; \
		NEXT(name); \
		return next(__VA_ARGS__); \
	}

ON_DRIVES(int, stat, (const char *path, struct stat *st), drive_path(path, buf), st)
ON_DRIVES(int, lstat, (const char *path, struct stat *st), drive_path(path, buf), st)
ON_DRIVES(int, access, (const char *path, int mode), drive_path(path, buf), mode)
ON_DRIVES(int, rmdir, (const char *path), drive_path(path, buf))
ON_DRIVES(int, unlink, (const char *path), drive_path(path, buf))
ON_DRIVES(int, remove, (const char *path), drive_path(path, buf))
ON_DRIVES(int, chmod, (const char *path, mode_t mode), drive_path(path, buf), mode)
ON_DRIVES(int, utime, (const char *path, const struct utimbuf *times), drive_path(path, buf), times)
ON_DRIVES(int, utimes, (const char *path, const struct timeval times[2]), drive_path(path, buf), times)
ON_DRIVES(DIR *, opendir, (const char *path), drive_path(path, buf))
ON_DRIVES(FILE *, fopen, (const char *path, const char *mode), drive_path(path, buf), mode)

/* Mono's Path and Directory split a path at slashes only, so the program's own making of the
   folders above "E:\a\b" (one name to Mono) before it creates a folder or a file there does not
   reach them: they are made here. */
static const char *card_parents(const char *path, char *buf)
{
	NEXT(mkdir);
	const char *mapped = drive_path(path, buf);
	if (mapped == buf)
		for (char *c = strchr(buf + 1, '/'); c; c = strchr(c + 1, '/'))
			*c = 0, next(buf, 0777), *c = '/';
	return mapped;
}

int mkdir(const char *path, mode_t mode)
{
	char buf[PATH_MAX];
	NEXT(mkdir);
	return next(card_parents(path, buf), mode);
}

#define ON_DRIVES2(name) \
	int name(const char *from, const char *to) \
	{ \
		char buf[PATH_MAX], buf2[PATH_MAX]; \
		NEXT(name); \
		return next(drive_path(from, buf), drive_path(to, buf2)); \
	}
ON_DRIVES2(rename)
ON_DRIVES2(link)

int open(const char *path, int flags, ...)
{
	char buf[PATH_MAX];
	mode_t mode = 0;
	NEXT(open);
	if (!(flags & (O_CREAT | O_TMPFILE)))
		return next(drive_path(path, buf), flags, mode);
	va_list ap;
	va_start(ap, flags);
	mode = va_arg(ap, int);
	va_end(ap);
	return next(card_parents(path, buf), flags, mode);
}

/* ---------- documents started as programs ---------- */

/* Process.Start of a document (Windows' ShellExecute) opens it with the program registered for its
   type. Mono 6.8 only tries to run the file itself; its fallback to xdg-open never runs
   (mono/mono#17204). A file that Mono runs and that is no program (ENOEXEC) is handed to xdg-open
   here. Mono runs only files marked executable, as the build marks the help (LorreRen.csproj). */
int execve(const char *path, char *const argv[], char *const envp[])
{
	NEXT(execve);
	next(path, argv, envp);
	if (errno != ENOEXEC)
		return -1;
	char *const args[] = { "xdg-open", (char *)path, NULL };
	return execvpe("xdg-open", args, envp);
}
