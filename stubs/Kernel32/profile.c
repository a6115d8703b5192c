/* Stand-in for the two Windows profile (.ini file) functions of kernel32 that the programs call
 * through DllImport("kernel32"): GetPrivateProfileString and WritePrivateProfileString. Built
 * with gcc into libkernel32.so next to the assemblies that call them (Mono finds
 * "kernel32" as libkernel32.so). Sections and keys match without regard to case; values are
 * trimmed. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

#define MAXLINES 4096
#define LINELEN 4096

static char *trim(char *s)
{
    char *e;
    while (*s && isspace((unsigned char)*s)) s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

/* Section name of a "[name]" line, or NULL. */
static char *section_of(char *line, char *out)
{
    char *t = trim(line), *end;
    if (*t != '[') return NULL;
    end = strchr(t, ']');
    if (!end) return NULL;
    memcpy(out, t + 1, end - t - 1);
    out[end - t - 1] = 0;
    return trim(out);
}

/* Key of a "key=value" line (copied into key), value pointer in *val, or NULL. */
static char *key_of(const char *line, char *key, char **val)
{
    char copy[LINELEN], *eq;
    strncpy(copy, line, LINELEN - 1);
    copy[LINELEN - 1] = 0;
    eq = strchr(copy, '=');
    if (!eq) return NULL;
    *eq = 0;
    strcpy(key, trim(copy));
    *val = (char *)line + (eq - copy) + 1;
    return key;
}

/* The callers write Windows paths ("dir\\file.ini"); here the separator is '/'. */
static const char *unix_path(const char *file, char *out)
{
    char *c;
    strncpy(out, file, LINELEN - 1);
    out[LINELEN - 1] = 0;
    for (c = out; *c; c++) if (*c == '\\') *c = '/';
    return out;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *buf, int size, const char *file)
{
    char line[LINELEN], name[LINELEN], k[LINELEN], *v, *sec;
    const char *result = def ? def : "";
    int in = 0;
    FILE *f;
    static char found[LINELEN];
    char path[LINELEN];
    if (size <= 0) return 0;
    if (file) file = unix_path(file, path);
    if (section && key && (f = fopen(file, "r")) != NULL) {
        while (fgets(line, sizeof line, f)) {
            char tmp[LINELEN];
            strcpy(tmp, line);
            if ((sec = section_of(tmp, name)) != NULL) { in = strcasecmp(sec, section) == 0; continue; }
            if (in && key_of(line, k, &v) && strcasecmp(k, key) == 0) {
                strncpy(found, v, LINELEN - 1);
                found[LINELEN - 1] = 0;
                result = trim(found);
                break;
            }
        }
        fclose(f);
    }
    strncpy(buf, result, size - 1);
    buf[size - 1] = 0;
    return (int)strlen(buf);
}

long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
    static char lines[MAXLINES][LINELEN];
    char name[LINELEN], k[LINELEN], tmp[LINELEN], *v, *sec;
    int n = 0, i, in = 0, sec_found = 0, done = 0;
    char path[LINELEN];
    FILE *f = fopen(file = file ? unix_path(file, path) : "", "r");
    if (!section) return 0;
    if (f) {
        while (n < MAXLINES && fgets(lines[n], LINELEN, f)) {
            lines[n][strcspn(lines[n], "\r\n")] = 0;
            n++;
        }
        fclose(f);
    }
    f = fopen(file, "w");
    if (!f) return 0;
    for (i = 0; i < n; i++) {
        strcpy(tmp, lines[i]);
        if ((sec = section_of(tmp, name)) != NULL) {
            if (in && !done && key && value) { fprintf(f, "%s=%s\n", key, value); done = 1; }
            in = strcasecmp(sec, section) == 0;
            if (in) sec_found = 1;
            if (in && !key) continue;            /* null key: the section goes */
            fprintf(f, "%s\n", lines[i]);
            continue;
        }
        if (in && !key) continue;
        if (in && key_of(lines[i], k, &v) && strcasecmp(k, key) == 0) {
            if (value && !done) fprintf(f, "%s=%s\n", key, value);
            done = 1;                            /* null value: the key goes */
            continue;
        }
        fprintf(f, "%s\n", lines[i]);
    }
    if (key && value && !done) {
        /* the section is the file's last one (the key goes at its end), or a new one */
        if (sec_found) fprintf(f, "%s=%s\n", key, value);
        else fprintf(f, "[%s]\n%s=%s\n", section, key, value);
    }
    fclose(f);
    return 1;
}
