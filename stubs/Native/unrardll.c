/* Stand-in for UnRarDll.dll (UnRarFile): unpacks an archive written by the Rar.exe stand-in.
 * The archive format is ZIP (stored or deflate, inflated with zlib). Paths may use '\' or '/'. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <errno.h>
#include <sys/stat.h>
#include <zlib.h>

static unsigned rd16(const unsigned char *p) { return p[0] | (p[1] << 8); }
static unsigned long rd32(const unsigned char *p) { return (unsigned long)p[0] | ((unsigned long)p[1] << 8) | ((unsigned long)p[2] << 16) | ((unsigned long)p[3] << 24); }

static char *unixpath(const char *s)
{
    char *r = strdup(s), *p;
    for (p = r; *p; p++)
        if (*p == '\\') *p = '/';
    return r;
}

static void mkdirs(char *path)
{
    char *p;
    for (p = path + 1; *p; p++) {
        if (*p == '/') {
            *p = 0;
            mkdir(path, 0777);
            *p = '/';
        }
    }
    mkdir(path, 0777);
}

static int inflate_to(const unsigned char *src, unsigned long clen, unsigned char *dst, unsigned long ulen)
{
    z_stream zs;
    int rc;
    memset(&zs, 0, sizeof zs);
    if (inflateInit2(&zs, -MAX_WBITS) != Z_OK) return -1;
    zs.next_in = (unsigned char *)src;
    zs.avail_in = clen;
    zs.next_out = dst;
    zs.avail_out = ulen;
    rc = inflate(&zs, Z_FINISH);
    inflateEnd(&zs);
    return (rc == Z_STREAM_END && zs.total_out == ulen) ? 0 : -1;
}

void UnRarFile(const char *input, const char *outputdir)
{
    char *in = unixpath(input), *out = unixpath(outputdir);
    FILE *f = fopen(in, "rb");
    unsigned char *buf = NULL;
    long size, i, eocd = -1;
    unsigned long cd, count, n;

    if (!f) { fprintf(stderr, "UnRarFile: cannot open %s: %s\n", in, strerror(errno)); goto done; }
    fseek(f, 0, SEEK_END);
    size = ftell(f);
    fseek(f, 0, SEEK_SET);
    buf = malloc(size > 0 ? size : 1);
    if (fread(buf, 1, size, f) != (size_t)size) { fprintf(stderr, "UnRarFile: cannot read %s\n", in); goto done; }
    for (i = size - 22; i >= 0 && i >= size - 22 - 65535; i--) {
        if (rd32(buf + i) == 0x06054b50UL) { eocd = i; break; }
    }
    if (eocd < 0) { fprintf(stderr, "UnRarFile: %s is not an archive\n", in); goto done; }
    count = rd16(buf + eocd + 10);
    cd = rd32(buf + eocd + 16);
    mkdirs(out);
    for (n = 0; n < count && cd + 46 <= (unsigned long)size; n++) {
        const unsigned char *h = buf + cd;
        unsigned method = rd16(h + 10), nlen = rd16(h + 28), xlen = rd16(h + 30), clen2 = rd16(h + 32);
        unsigned long clen = rd32(h + 20), ulen = rd32(h + 24), loff = rd32(h + 42);
        char *name = malloc(nlen + 1), *path, *slash;
        const unsigned char *data;
        unsigned char *plain;
        FILE *o;

        if (rd32(h) != 0x02014b50UL) break;
        memcpy(name, h + 46, nlen);
        name[nlen] = 0;
        cd += 46 + nlen + xlen + clen2;
        for (slash = name; *slash; slash++)
            if (*slash == '\\') *slash = '/';
        if (name[0] == '/' || strstr(name, "../") || strcmp(name, "..") == 0) {
            fprintf(stderr, "UnRarFile: skipped %s\n", name);
            free(name);
            continue;
        }
        path = malloc(strlen(out) + nlen + 2);
        sprintf(path, "%s/%s", out, name);
        free(name);
        if (path[strlen(path) - 1] == '/') { mkdirs(path); free(path); continue; }
        slash = strrchr(path, '/');
        *slash = 0;
        mkdirs(path);
        *slash = '/';
        data = buf + loff + 30 + rd16(buf + loff + 26) + rd16(buf + loff + 28);
        plain = malloc(ulen ? ulen : 1);
        if (method == 0 && clen == ulen) memcpy(plain, data, ulen);
        else if (method != 8 || inflate_to(data, clen, plain, ulen) != 0) {
            fprintf(stderr, "UnRarFile: cannot unpack %s\n", path);
            free(plain); free(path);
            continue;
        }
        o = fopen(path, "wb");
        if (o) { fwrite(plain, 1, ulen, o); fclose(o); }
        else fprintf(stderr, "UnRarFile: cannot write %s: %s\n", path, strerror(errno));
        free(plain);
        free(path);
    }
done:
    if (f) fclose(f);
    free(buf);
    free(in);
    free(out);
}
