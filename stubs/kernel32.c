/*
 * Stand-in for the two Windows profile-string calls that IniFile imports from kernel32, which Linux
 * lacks. The build (Directory.Build.targets) compiles it with gcc into libkernel32.so beside the
 * program and beside the tests, where Mono finds it for DllImport("kernel32"). Strings arrive as
 * UTF-8. Both work on the INI file named by the last argument: "[section]" lines, each followed by
 * its "key=value" lines; section and key names match without regard to case, as on Windows.
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* Cuts the white space off both ends of text, in place. */
static char *trim(char *text)
{
    char *end = text + strlen(text);
    while (isspace((unsigned char)*text))
        text++;
    while (end > text && isspace((unsigned char)end[-1]))
        *--end = '\0';
    return text;
}

/* The file's lines without their line ends; none where the file can't be read. */
static char **read_lines(const char *path, int *count)
{
    FILE *file = fopen(path, "r");
    char **lines = NULL, *line = NULL;
    size_t capacity = 0;
    ssize_t length;
    *count = 0;
    if (file == NULL)
        return NULL;
    while ((length = getline(&line, &capacity, file)) >= 0)
    {
        while (length > 0 && (line[length - 1] == '\n' || line[length - 1] == '\r'))
            line[--length] = '\0';
        lines = realloc(lines, (*count + 1) * sizeof(char *));
        lines[(*count)++] = strdup(line);
    }
    free(line);
    fclose(file);
    return lines;
}

static void free_lines(char **lines, int count)
{
    for (int i = 0; i < count; i++)
        free(lines[i]);
    free(lines);
}

static int is_section(const char *line)
{
    while (isspace((unsigned char)*line))
        line++;
    return *line == '[';
}

static int section_is(const char *line, const char *section)
{
    char *copy = strdup(line), *name = trim(copy), *end = strrchr(name, ']');
    int match = 0;
    if (end != NULL)
    {
        *end = '\0';
        match = strcasecmp(trim(name + 1), section) == 0;
    }
    free(copy);
    return match;
}

/* The line's value where the line holds the key, else NULL; the caller frees it. */
static char *value_of(const char *line, const char *key)
{
    const char *equals = strchr(line, '=');
    char *name;
    int match;
    if (equals == NULL)
        return NULL;
    name = strndup(line, equals - line);
    match = strcasecmp(trim(name), key) == 0;
    free(name);
    return match ? strdup(equals + 1) : NULL;
}

/* Copies the key's value, or the default where the file, section or key is missing, trimmed and
   cut to fit the buffer, and returns its length. */
int GetPrivateProfileString(const char *section, const char *key, const char *defaultValue, char *result, int size, const char *filePath)
{
    int count, inSection = 0, length;
    char **lines = read_lines(filePath, &count), *found = NULL, *copy, *value;
    for (int i = 0; i < count && found == NULL; i++)
    {
        if (is_section(lines[i]))
            inSection = section_is(lines[i], section);
        else if (inSection)
            found = value_of(lines[i], key);
    }
    copy = strdup(found != NULL ? found : defaultValue != NULL ? defaultValue : "");
    value = trim(copy);
    length = (int)strlen(value);
    if (length > size - 1)
        length = size > 0 ? size - 1 : 0;
    if (size > 0)
    {
        memcpy(result, value, length);
        result[length] = '\0';
    }
    free(copy);
    free(found);
    free_lines(lines, count);
    return length;
}

/* Writes the key's value, making the file and the section where missing and replacing the key in
   place; a null value deletes the key, a null key the whole section. Nonzero on success. */
long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *filePath)
{
    int count, inSection = 0, written = key == NULL || value == NULL;
    char **lines = read_lines(filePath, &count), *old;
    FILE *file = fopen(filePath, "w");
    if (file == NULL)
    {
        free_lines(lines, count);
        return 0;
    }
    for (int i = 0; i < count; i++)
    {
        if (is_section(lines[i]))
        {
            if (inSection && !written)
                written = fprintf(file, "%s=%s\n", key, value) > 0;
            inSection = section_is(lines[i], section);
            if (inSection && key == NULL)
                continue;
        }
        else if (inSection)
        {
            if (key == NULL)
                continue;
            if ((old = value_of(lines[i], key)) != NULL)
            {
                free(old);
                if (!written)
                    written = fprintf(file, "%s=%s\n", key, value) > 0;
                continue;
            }
        }
        fprintf(file, "%s\n", lines[i]);
    }
    if (!written)
    {
        if (!inSection)
            fprintf(file, "[%s]\n", section);
        fprintf(file, "%s=%s\n", key, value);
    }
    free_lines(lines, count);
    return fclose(file) == 0;
}
