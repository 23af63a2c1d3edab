/*
 * Stand-in for the two Windows kernel32 functions that IniFile (src/IniFile.cs)
 * declares: GetPrivateProfileString and WritePrivateProfileString. Built by the project's
 * build into libkernel32.so beside each assembly when not on Windows, so that Mono finds it
 * for DllImport("kernel32"). On Windows the real kernel32 is used.
 */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* Windows takes '\' as a directory separator: turn it into '/' */
static char *unix_path(const char *path)
{
    char *p = strdup(path);
    for (char *c = p; *c; c++)
        if (*c == '\\')
            *c = '/';
    return p;
}

/* the whole file as one string (NULL when it cannot be read) */
static char *read_all(const char *path)
{
    char *p = unix_path(path);
    FILE *f = fopen(p, "rb");
    free(p);
    if (!f)
        return NULL;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *text = malloc(n + 1);
    text[fread(text, 1, n, f)] = '\0';
    fclose(f);
    return text;
}

/* a copy of [start, end) with the spaces around it taken away */
static char *trimmed(const char *start, const char *end)
{
    while (start < end && (*start == ' ' || *start == '\t'))
        start++;
    while (end > start && (end[-1] == ' ' || end[-1] == '\t' || end[-1] == '\r'))
        end--;
    return strndup(start, end - start);
}

/*
 * Walks the lines of text. Sets *section_end to the end of the last non-blank line of [section]
 * (NULL when there is no such section) and returns the line of key in it (NULL when absent).
 */
static const char *find_key(const char *text, const char *section, const char *key, const char **section_end)
{
    int inside = 0;
    const char *found = NULL;
    *section_end = NULL;
    for (const char *line = text; *line; ) {
        const char *end = strchrnul(line, '\n');
        const char *next = *end ? end + 1 : end;
        char *t = trimmed(line, end);
        if (t[0] == '[') {
            char *close = strchr(t, ']');
            inside = close && strlen(section) == (size_t)(close - t - 1) && strncasecmp(t + 1, section, close - t - 1) == 0;
        } else if (inside && !found) {
            char *eq = strchr(t, '=');
            if (eq) {
                char *name = trimmed(t, eq);
                if (strcasecmp(name, key) == 0)
                    found = line;
                free(name);
            }
        }
        if (inside && t[0])
            *section_end = next;
        free(t);
        line = next;
    }
    return found;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *buffer, int size, const char *path)
{
    char *text = read_all(path);
    const char *section_end;
    const char *line = text ? find_key(text, section, key, &section_end) : NULL;
    char *value;
    if (line) {
        value = trimmed(strchr(line, '=') + 1, strchrnul(line, '\n'));
    } else {
        value = strdup(def ? def : "");
    }
    int n = 0;
    if (size > 0) {
        n = (int)strlen(value) < size - 1 ? (int)strlen(value) : size - 1;
        memcpy(buffer, value, n);
        buffer[n] = '\0';
    }
    free(value);
    free(text);
    return n;
}

long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path)
{
    char *text = read_all(path);
    if (!text)
        text = strdup("");
    const char *section_end;
    const char *line = find_key(text, section, key, &section_end);
    const char *head_end, *tail;
    /* the file is written again as: head, the new lines, tail */
    if (line) {
        const char *end = strchrnul(line, '\n');
        head_end = line;
        tail = *end ? end + 1 : end;
    } else {
        head_end = tail = section_end ? section_end : text + strlen(text);
    }
    char *p = unix_path(path);
    FILE *f = fopen(p, "wb");
    free(p);
    if (!f) {
        free(text);
        return 0;
    }
    fwrite(text, 1, head_end - text, f);
    if (head_end > text && head_end[-1] != '\n')
        fputs("\n", f);
    if (!line && !section_end)
        fprintf(f, "[%s]\n", section);
    fprintf(f, "%s=%s\n", key, value);
    fputs(tail, f);
    free(text);
    return fclose(f) == 0;
}
