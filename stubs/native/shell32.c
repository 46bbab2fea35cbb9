/* 替身：Windows 的 Shell32.dll（程序以 P/Invoke 调用的部分），构建时编译为 libShell32.so 放在程序旁，Mono 在此找到它。
   SHGetFileInfo、ExtractIcon 给出 libgdiplus 做的空白占位图（Mono 上 HICON 即 libgdiplus 图像指针）；
   SHFileOperation 真正复制、移动、删除文件与文件夹（'\' 换成 '/'，成功返回 0）；
   ShellExecuteEx 代替外壳的属性页，只把动词与路径写到标准错误。字符串为 UTF-16。 */
#define _XOPEN_SOURCE 700
#include <errno.h>
#include <fcntl.h>
#include <ftw.h>
#include <iconv.h>
#include <libgen.h>
#include <limits.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/sendfile.h>
#include <sys/stat.h>
#include <uchar.h>
#include <unistd.h>

int GdipCreateBitmapFromScan0(int w, int h, int stride, int format, void *scan0, void **bitmap);

typedef struct { void *hIcon; int iIcon; unsigned dwAttributes; char16_t szDisplayName[260], szTypeName[80]; } SHFILEINFO;
typedef struct { void *hwnd; unsigned wFunc; char16_t *pFrom, *pTo; unsigned short fFlags; int fAnyOperationsAborted; void *hNameMappings; char16_t *lpszProgressTitle; } SHFILEOPSTRUCT;
typedef struct { int cbSize; unsigned fMask; void *hwnd; char16_t *lpVerb, *lpFile, *lpParameters, *lpDirectory; int nShow; void *hInstApp, *lpIDList; char16_t *lpClass; void *hkeyClass; unsigned dwHotKey; void *hIcon, *hProcess; } SHELLEXECUTEINFO;

static void *placeholder(int size)
{
    void *bmp = NULL;
    GdipCreateBitmapFromScan0(size, size, 0, 0x26200A /* PixelFormat32bppARGB */, NULL, &bmp);
    return bmp;
}

void *ExtractIcon(void *hInst, const char16_t *file, int index) { return placeholder(32); }

void *SHGetFileInfo(const char16_t *path, unsigned attrs, SHFILEINFO *psfi, unsigned cb, unsigned flags)
{
    if (flags & 0x100) /* SHGFI_ICON */
        psfi->hIcon = placeholder(flags & 1 ? 16 : 32);
    return (void *)1;
}

static size_t strlen16(const char16_t *s)
{
    size_t n = 0;
    while (s[n]) n++;
    return n;
}

/* UTF-16 → UTF-8, '\' → '/'; the returned string is freed by the caller */
static char *u8(const char16_t *s)
{
    size_t n = strlen16(s);
    size_t in = n * 2, out = n * 3 + 1;
    char *r = calloc(out, 1), *o = r, *i = (char *)s;
    iconv_t c = iconv_open("UTF-8", "UTF-16LE");
    iconv(c, &i, &in, &o, &out);
    iconv_close(c);
    for (o = r; *o; o++) if (*o == '\\') *o = '/';
    return r;
}

static const char *dst; static size_t srclen;

static int cp(const char *p, const struct stat *st, int type, struct FTW *ftw)
{
    char d[PATH_MAX];
    snprintf(d, sizeof d, "%s%s", dst, p + srclen);
    if (type == FTW_D) return mkdir(d, 0777) && errno != EEXIST;
    if (type != FTW_F) return 1;
    int in = open(p, O_RDONLY), out = open(d, O_WRONLY | O_CREAT | O_TRUNC, st->st_mode & 0777), r = in < 0 || out < 0;
    ssize_t k;
    while (!r && (k = sendfile(out, in, NULL, 1 << 30)) != 0) r = k < 0;
    if (in >= 0) close(in);
    if (out >= 0) close(out);
    return r;
}

static int rm(const char *p, const struct stat *st, int type, struct FTW *ftw) { return remove(p); }

/* one source; the target is taken as the folder to put it in when it is a folder (or there are several sources), else as its new name */
static int op(unsigned func, const char *src, const char *to, int many)
{
    struct stat st;
    char rs[PATH_MAX], rd[PATH_MAX], t1[PATH_MAX], t2[PATH_MAX];
    if (lstat(src, &st) || !realpath(src, rs)) return 0x7C;              /* DE_INVALIDFILES */
    if (func == 3) return nftw(src, rm, 16, FTW_DEPTH | FTW_PHYS) ? 0x78 : 0; /* FO_DELETE */
    if (many) mkdir(to, 0777);
    strcpy(t1, src);
    if (!stat(to, &st) && S_ISDIR(st.st_mode)) snprintf(t2, sizeof t2, "%s/%s", to, basename(t1));
    else snprintf(t2, sizeof t2, "%s", to);
    strcpy(t1, t2);
    if (!realpath(dirname(t1), rd)) return 0x7C;
    snprintf(t1, sizeof t1, "%s/%s", rd, basename(t2));
    if (!strcmp(t1, rs)) return 0x71;                                    /* DE_SAMEFILE */
    size_t n = strlen(rs);
    if (!strncmp(t1, rs, n) && t1[n] == '/') return 0x76;                /* DE_DESTSUBTREE */
    if (func == 1 && !rename(rs, t1)) return 0;                           /* FO_MOVE */
    dst = t1; srclen = n;
    if (nftw(rs, cp, 16, 0)) return 0x10000;                              /* ERRORONDEST */
    return func == 1 && nftw(rs, rm, 16, FTW_DEPTH | FTW_PHYS) ? 0x78 : 0;
}

int SHFileOperation(SHFILEOPSTRUCT *f)
{
    if (f->wFunc < 1 || f->wFunc > 3) return 0x402;
    char *to = f->wFunc == 3 ? NULL : u8(f->pTo);
    int r = 0, many = f->pFrom[0] && f->pFrom[strlen16(f->pFrom) + 1];
    for (const char16_t *p = f->pFrom; *p && !r; p += strlen16(p) + 1) {
        char *src = u8(p);
        r = op(f->wFunc, src, to, many);
        free(src);
    }
    free(to);
    return r;
}

int ShellExecuteEx(SHELLEXECUTEINFO *info)
{
    char *verb = u8(info->lpVerb ? info->lpVerb : u""), *file = u8(info->lpFile ? info->lpFile : u"");
    fprintf(stderr, "ShellExecuteEx: %s %s\n", verb, file);
    free(verb); free(file);
    return 1;
}
