/* Stand-in for the Windows kernel32 calls the programs make: INI files read and written as
 * GetPrivateProfileString and WritePrivateProfileString do (sections and keys without regard to
 * case, the default, the buffer size, the file and section created on write), and
 * SetCurrentDirectory. The programs build paths as dir + "\name", so a '\' in a path is a '/'. */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>

static char *unix_path(const char *path)
{
    char *p = strdup(path), *c;
    for (c = p; *c; c++)
        if (*c == '\\')
            *c = '/';
    return p;
}

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s))
        s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1]))
        *--end = '\0';
    return s;
}

/* Reads the file into an array of lines; returns their count (0 when there is no file). */
static int read_lines(const char *path, char ***lines)
{
    FILE *f = fopen(path, "r");
    char buf[4096];
    int n = 0;
    *lines = NULL;
    if (!f)
        return 0;
    while (fgets(buf, sizeof buf, f)) {
        buf[strcspn(buf, "\r\n")] = '\0';
        *lines = realloc(*lines, (n + 1) * sizeof(char *));
        (*lines)[n++] = strdup(buf);
    }
    fclose(f);
    return n;
}

static void free_lines(char **lines, int n)
{
    while (n-- > 0)
        free(lines[n]);
    free(lines);
}

/* "[name]" gives 1 and compares name with section; any other line gives 0. */
static int section_line(const char *line, const char *section, int *matches)
{
    char copy[4096], *s, *end;
    snprintf(copy, sizeof copy, "%s", line);
    s = trim(copy);
    if (*s != '[' || !(end = strchr(s, ']')))
        return 0;
    *end = '\0';
    *matches = strcasecmp(trim(s + 1), section) == 0;
    return 1;
}

/* "key=value" whose key is the one asked gives a pointer to the value, else NULL. */
static char *key_value(char *line, const char *key)
{
    char copy[4096], *eq;
    snprintf(copy, sizeof copy, "%s", line);
    if (!(eq = strchr(copy, '=')) || *trim(copy) == ';')
        return NULL;
    *eq = '\0';
    if (strcasecmp(trim(copy), key) != 0)
        return NULL;
    return strchr(line, '=') + 1;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *ret,
                            int size, const char *file)
{
    char **lines, *path = unix_path(file), value[4096], *text;
    int n = read_lines(path, &lines), i, in_section = 0, found = 0, len;
    snprintf(value, sizeof value, "%s", def ? def : "");
    for (i = 0; i < n && !found; i++) {
        char *v;
        if (section_line(lines[i], section, &in_section))
            continue;
        if (in_section && (v = key_value(lines[i], key))) {
            snprintf(value, sizeof value, "%s", v);
            found = 1;
        }
    }
    free_lines(lines, n);
    free(path);
    if (size <= 0)
        return 0;
    text = trim(value);
    len = (int)strlen(text);
    if (len > size - 1)
        len = size - 1;
    memcpy(ret, text, len);
    ret[len] = '\0';
    return len;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val,
                               const char *file)
{
    char **lines, *path = unix_path(file);
    int n = read_lines(path, &lines), i, in_section = 0, section_end = -1, key_at = -1;
    FILE *f;
    for (i = 0; i < n; i++) {
        if (section_line(lines[i], section, &in_section)) {
            if (in_section)
                section_end = i + 1;
            continue;
        }
        if (in_section) {
            if (lines[i][strspn(lines[i], " \t")] != '\0')
                section_end = i + 1;
            if (key_at < 0 && key_value(lines[i], key))
                key_at = i;
        }
    }
    if (!(f = fopen(path, "w"))) {
        free_lines(lines, n);
        free(path);
        return 0;
    }
    for (i = 0; i < n; i++) {
        if (i == key_at)
            fprintf(f, "%s=%s\n", key, val);
        else
            fprintf(f, "%s\n", lines[i]);
        if (key_at < 0 && i + 1 == section_end)
            fprintf(f, "%s=%s\n", key, val);
    }
    if (section_end < 0)
        fprintf(f, "[%s]\n%s=%s\n", section, key, val);
    fclose(f);
    free_lines(lines, n);
    free(path);
    return 1;
}

int SetCurrentDirectory(const char *dir)
{
    char *path = unix_path(dir);
    int ok = chdir(path) == 0;
    free(path);
    return ok;
}
