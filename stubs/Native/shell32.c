/* Stand-in for shell32.dll ShellExecute ("open"). It really opens:
 *   - a .exe with mono (the program's own tools, e.g. ViewnNTF.exe), with the parameters split
 *     by the Windows command-line rules;
 *   - a URL (http:, https:, ftp:, mailto:, or a web address without its scheme such as
 *     "www.host") with xdg-open; without xdg-open it logs and does nothing;
 *   - any other file or folder with xdg-open (its viewer).
 * '\' in paths becomes '/'. Returns a value above 32 on success, else 2 (file not found) or
 * 31 (no program to open it), like ShellExecute. The program runs detached. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>
#include <sys/stat.h>
#include <sys/types.h>
#include <sys/wait.h>

#define SE_ERR_FNF 2
#define SE_ERR_NOASSOC 31
#define SE_OK 42

static char *unixpath(const char *s)
{
    char *r = strdup(s ? s : ""), *p;
    for (p = r; *p; p++)
        if (*p == '\\') *p = '/';
    return r;
}

static int in_path(const char *prog)
{
    const char *path = getenv("PATH");
    char buf[4096];
    while (path && *path) {
        const char *end = strchr(path, ':');
        size_t len = end ? (size_t)(end - path) : strlen(path);
        snprintf(buf, sizeof buf, "%.*s/%s", (int)len, path, prog);
        if (access(buf, X_OK) == 0) return 1;
        path = end ? end + 1 : NULL;
    }
    return 0;
}

/* Splits a Windows command line: blanks separate arguments, "..." groups, \" is a quote. */
static int split_params(const char *s, char **argv, int max)
{
    int argc = 0;
    while (s && *s && argc < max) {
        char *arg, *o;
        int quoted = 0;
        while (*s == ' ' || *s == '\t') s++;
        if (!*s) break;
        arg = o = malloc(strlen(s) + 1);
        while (*s && (quoted || (*s != ' ' && *s != '\t'))) {
            if (*s == '\\' && s[1] == '"') { *o++ = '"'; s += 2; }
            else if (*s == '"') { quoted = !quoted; s++; }
            else *o++ = *s++;
        }
        *o = 0;
        argv[argc++] = arg;
    }
    return argc;
}

static int run_detached(char **argv, const char *dir)
{
    pid_t pid = fork();
    if (pid < 0) return SE_ERR_NOASSOC;
    if (pid == 0) {
        setsid();
        if (fork() != 0) _exit(0);
        if (dir && *dir && chdir(dir) != 0) {
            /* like ShellExecute, a folder that cannot be used does not stop the open */
        }
        execvp(argv[0], argv);
        _exit(127);
    }
    waitpid(pid, NULL, 0);
    return SE_OK;
}

static int is_url(const char *s)
{
    return strncasecmp(s, "http:", 5) == 0 || strncasecmp(s, "https:", 6) == 0
        || strncasecmp(s, "ftp:", 4) == 0 || strncasecmp(s, "mailto:", 7) == 0;
}

static char *url_of(const char *host)
{
    char *r = malloc(strlen(host) + 8);
    strcpy(r, "http://");
    strcat(r, host);
    return r;
}

/* A web address without its scheme ("www.host", "host.domain/path") that names no file:
 * ShellExecute opens it as an http address. */
static int is_bare_host(const char *s)
{
    size_t n = strcspn(s, "/");
    return access(s, F_OK) != 0 && n > 0 && memchr(s, '.', n) && strspn(s, "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789.-") == n
        && (strncasecmp(s, "www.", 4) == 0 || s[n] == '/');
}

int ShellExecute(void *hwnd, const char *op, const char *file, const char *params, const char *dir, int show)
{
    char *argv[66];
    char *path, *wd;
    size_t len;
    int argc = 0, nparams = 0, rc, i;

    if (!file || !*file) return SE_ERR_FNF;
    wd = unixpath(dir);
    if (is_url(file) || is_bare_host(file)) {
        if (!in_path("xdg-open")) {
            fprintf(stderr, "ShellExecute: no browser to open %s\n", file);
            free(wd);
            return SE_OK;
        }
        argv[argc++] = "xdg-open";
        argv[argc++] = is_url(file) ? strdup(file) : url_of(file);
        argv[argc] = NULL;
        rc = run_detached(argv, wd);
        free(argv[1]);
        free(wd);
        return rc;
    }
    path = unixpath(file);
    if (access(path, F_OK) != 0) {
        fprintf(stderr, "ShellExecute: %s not found\n", path);
        free(path); free(wd);
        return SE_ERR_FNF;
    }
    len = strlen(path);
    if (len > 4 && strcasecmp(path + len - 4, ".exe") == 0) {
        argv[argc++] = "mono";
        argv[argc++] = path;
        nparams = split_params(params, argv + argc, 62);
        argc += nparams;
    } else if (in_path("xdg-open")) {
        argv[argc++] = "xdg-open";
        argv[argc++] = path;
    } else {
        fprintf(stderr, "ShellExecute: no program to open %s\n", path);
        free(path); free(wd);
        return SE_ERR_NOASSOC;
    }
    argv[argc] = NULL;
    rc = run_detached(argv, wd);
    for (i = argc - nparams; i < argc; i++) free(argv[i]);
    free(path);
    free(wd);
    return rc;
}
