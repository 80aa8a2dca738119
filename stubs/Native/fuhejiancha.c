/* Stand-in for 网上招投标符合检查(工具).dll initxmlcmp, the old compliance check of a bid file
 * against its tender file (both XML). Results, as frmCheck.Fhjc reads them:
 *   2  pass (the tender alone is well-formed XML; or every element of the tender is in the bid,
 *      at the same place, with every non-empty tender attribute unchanged);
 *   1  differences, listed in <bid folder>/比较结果/符合性检查比较结果.txt (CSV);
 *   3  the tender file is not well-formed XML;  4  the bid file is not;  0  other errors.
 * The file names arrive as char arrays (read up to the first NUL, see name_of);
 * hd and ixmxx are not used. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <dirent.h>
#include <libxml/parser.h>
#include <libxml/tree.h>

/* Mono passes a char[] as one byte per character: the low byte of each UTF-16 unit. A name with
 * only ASCII arrives whole; for another name each path part is found in its folder as the entry
 * whose characters have those low bytes. */
static int low_bytes_match(const char *utf8, const char *lossy)
{
    const unsigned char *p = (const unsigned char *)utf8;
    const unsigned char *q = (const unsigned char *)lossy;
    while (*p && *q) {
        unsigned int c = *p;
        int extra = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        c &= extra == 3 ? 0x07 : extra == 2 ? 0x0F : extra == 1 ? 0x1F : 0x7F;
        for (p++; extra > 0 && (*p & 0xC0) == 0x80; extra--, p++)
            c = (c << 6) | (*p & 0x3F);
        if (c > 0xFFFF) return 0;
        if ((c & 0xFF) != *q++) return 0;
    }
    return *p == 0 && *q == 0;
}

static char *resolve(const char *lossy)
{
    char *copy = strdup(lossy), *part, *save = NULL;
    size_t cap = strlen(lossy) * 4 + 8;
    char *path = malloc(cap);
    strcpy(path, lossy[0] == '/' ? "" : ".");
    for (part = strtok_r(copy, "/", &save); part; part = strtok_r(NULL, "/", &save)) {
        size_t len = strlen(path);
        struct stat st;
        DIR *d;
        struct dirent *e;
        int found = 0;
        snprintf(path + len, cap - len, "/%s", part);
        if (stat(path, &st) == 0) continue;
        path[len] = 0;
        d = opendir(len ? path : "/");
        while (d && !found && (e = readdir(d))) {
            if (low_bytes_match(e->d_name, part) && len + strlen(e->d_name) + 2 < cap) {
                snprintf(path + len, cap - len, "/%s", e->d_name);
                found = 1;
            }
        }
        if (d) closedir(d);
        if (!found) snprintf(path + len, cap - len, "/%s", part);
    }
    free(copy);
    return path;
}

static char *name_of(const char *chars)
{
    size_t n = 0;
    char *r, *p, *full;
    if (!chars) return NULL;
    while (n < 4096 && chars[n]) n++;
    r = malloc(n + 1);
    memcpy(r, chars, n);
    r[n] = 0;
    for (p = r; *p; p++)
        if (*p == '\\') *p = '/';
    if (!*r) return r;
    full = resolve(r);
    free(r);
    return full;
}

static void csv_field(FILE *f, const char *s)
{
    fputc('"', f);
    for (; s && *s; s++) {
        if (*s == '"') fputc('"', f);
        fputc(*s, f);
    }
    fputc('"', f);
}

static int diffs;

static void report(FILE *f, const char *where, const char *zb, const char *tb)
{
    diffs++;
    fprintf(f, "%d,", diffs);
    csv_field(f, where);
    fputc(',', f);
    csv_field(f, zb);
    fputc(',', f);
    csv_field(f, tb);
    fputc('\n', f);
}

static xmlNodePtr nth_child(xmlNodePtr parent, const xmlChar *name, int index)
{
    xmlNodePtr c;
    for (c = parent->children; c; c = c->next) {
        if (c->type == XML_ELEMENT_NODE && xmlStrEqual(c->name, name) && index-- == 0) return c;
    }
    return NULL;
}

static void compare(FILE *f, xmlNodePtr zb, xmlNodePtr tb, const char *path)
{
    xmlAttrPtr a;
    xmlNodePtr c;
    char where[2048];

    for (a = zb->properties; a; a = a->next) {
        xmlChar *zv = xmlGetProp(zb, a->name);
        xmlChar *tv = xmlGetProp(tb, a->name);
        if (zv && *zv && (!tv || !xmlStrEqual(zv, tv))) {
            snprintf(where, sizeof where, "%s/@%s", path, (const char *)a->name);
            report(f, where, (const char *)zv, tv ? (const char *)tv : "（缺少）");
        }
        xmlFree(zv);
        xmlFree(tv);
    }
    for (c = zb->children; c; c = c->next) {
        xmlNodePtr s, match;
        int index = 0;
        if (c->type != XML_ELEMENT_NODE) continue;
        for (s = zb->children; s != c; s = s->next)
            if (s->type == XML_ELEMENT_NODE && xmlStrEqual(s->name, c->name)) index++;
        snprintf(where, sizeof where, "%s/%s[%d]", path, (const char *)c->name, index + 1);
        match = nth_child(tb, c->name, index);
        if (!match) report(f, where, "（有此节点）", "（缺少）");
        else compare(f, c, match, where);
    }
}

int initxmlcmp(void *hd, const char *chZb, const char *chTb, int ixmxx)
{
    char *zbname = name_of(chZb), *tbname = name_of(chTb), *dir, *slash;
    xmlDocPtr zb = NULL, tb = NULL;
    FILE *f;
    int rc = 0;

    if (!zbname) goto done;
    zb = xmlReadFile(zbname, NULL, XML_PARSE_NONET | XML_PARSE_NOERROR | XML_PARSE_NOWARNING);
    if (!zb || !xmlDocGetRootElement(zb)) { rc = 3; goto done; }
    if (!tbname || !*tbname) { rc = 2; goto done; }
    tb = xmlReadFile(tbname, NULL, XML_PARSE_NONET | XML_PARSE_NOERROR | XML_PARSE_NOWARNING);
    if (!tb || !xmlDocGetRootElement(tb)) { rc = 4; goto done; }

    dir = malloc(strlen(tbname) + 64);
    strcpy(dir, tbname);
    slash = strrchr(dir, '/');
    if (slash) *slash = 0; else strcpy(dir, ".");
    strcat(dir, "/比较结果");
    mkdir(dir, 0777);
    strcat(dir, "/符合性检查比较结果.txt");
    f = fopen(dir, "w");
    free(dir);
    if (!f) goto done;
    fputs("序号,位置,招标文件,投标文件\n", f);
    diffs = 0;
    if (!xmlStrEqual(xmlDocGetRootElement(zb)->name, xmlDocGetRootElement(tb)->name))
        report(f, "/", (const char *)xmlDocGetRootElement(zb)->name, (const char *)xmlDocGetRootElement(tb)->name);
    else {
        char root[512];
        snprintf(root, sizeof root, "/%s", (const char *)xmlDocGetRootElement(zb)->name);
        compare(f, xmlDocGetRootElement(zb), xmlDocGetRootElement(tb), root);
    }
    fclose(f);
    rc = diffs ? 1 : 2;
done:
    if (zb) xmlFreeDoc(zb);
    if (tb) xmlFreeDoc(tb);
    free(zbname);
    free(tbname);
    return rc;
}
