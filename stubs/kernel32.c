/*
 * Stand-in for the two kernel32 calls that IniFile imports (GetPrivateProfileString and
 * WritePrivateProfileString), so the program runs under Mono on Linux. Built by the build into
 * libkernel32.so beside the exe, where Mono finds it for [DllImport("kernel32")].
 * Windows INI behaviour: sections and keys are found without regard to case, names and values are
 * trimmed; a missing file, section or key (or an empty path) gives the default; the value is cut
 * to size-1 characters and its length returned. Writing creates the file, section or key, or
 * replaces the value; a null value deletes the key and a null key deletes the section.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define MAX_LINES 4096

static char *lines[MAX_LINES];
static int line_count;

static void free_lines(void)
{
	for (int i = 0; i < line_count; i++) free(lines[i]);
	line_count = 0;
}

/* Reads the file into lines[] without their line ends; a missing file gives no lines. */
static void read_lines(const char *path)
{
	char buf[4096];
	FILE *f = fopen(path, "rb");
	line_count = 0;
	if (!f) return;
	while (line_count < MAX_LINES && fgets(buf, sizeof buf, f)) {
		buf[strcspn(buf, "\r\n")] = 0;
		lines[line_count++] = strdup(buf);
	}
	fclose(f);
}

/* Copies s without leading and trailing white space into out (of size n). */
static void trim(const char *s, size_t len, char *out, size_t n)
{
	while (len && isspace((unsigned char)*s)) { s++; len--; }
	while (len && isspace((unsigned char)s[len - 1])) len--;
	if (len >= n) len = n - 1;
	memcpy(out, s, len);
	out[len] = 0;
}

/* The section a line opens, or 0 where it opens none. */
static int section_name(const char *line, char *out, size_t n)
{
	char t[4096];
	trim(line, strlen(line), t, sizeof t);
	char *end = strchr(t, ']');
	if (t[0] != '[' || !end) return 0;
	trim(t + 1, end - t - 1, out, n);
	return 1;
}

/* The key of a "key=value" line and a pointer to its value, or 0. */
static const char *key_value(const char *line, char *key, size_t n)
{
	const char *eq = strchr(line, '=');
	if (!eq || line[0] == ';') return 0;
	trim(line, eq - line, key, n);
	return eq + 1;
}

/* Index of the section's header line, or -1. */
static int find_section(const char *section)
{
	char name[4096];
	for (int i = 0; i < line_count; i++)
		if (section_name(lines[i], name, sizeof name) && !strcasecmp(name, section)) return i;
	return -1;
}

/* Index of the key's line inside the section that starts at header, or -1; *end is set to the
   line after the section's last non-empty line. */
static int find_key(int header, const char *key, int *end)
{
	char name[4096];
	int found = -1;
	*end = header + 1;
	for (int i = header + 1; i < line_count && !section_name(lines[i], name, sizeof name); i++) {
		if (lines[i][0]) *end = i + 1;
		if (found < 0 && key_value(lines[i], name, sizeof name) && !strcasecmp(name, key)) found = i;
	}
	return found;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *ret, int size, const char *path)
{
	char value[4096];
	int header, end, at = -1;
	if (size <= 0) return 0;
	trim(def ? def : "", def ? strlen(def) : 0, value, sizeof value);
	if (path && path[0] && section && key) {
		read_lines(path);
		if ((header = find_section(section)) >= 0 && (at = find_key(header, key, &end)) >= 0) {
			const char *v = key_value(lines[at], value, sizeof value);
			trim(v, strlen(v), value, sizeof value);
		}
		free_lines();
	}
	strncpy(ret, value, size - 1);
	ret[size - 1] = 0;
	return (int)strlen(ret);
}

long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *path)
{
	char line[4096];
	int header, end = 0, at = -1, remove_from = -1, remove_to = -1;
	if (!path || !path[0] || !section) return 0;
	read_lines(path);
	header = find_section(section);
	if (header >= 0) at = find_key(header, key ? key : "", &end);
	if (!key) {
		if (header >= 0) { remove_from = header; remove_to = end; }
	} else if (!val) {
		if (at >= 0) { remove_from = at; remove_to = at + 1; }
	} else {
		snprintf(line, sizeof line, "%s=%s", key, val);
		if (at >= 0) {
			free(lines[at]);
			lines[at] = strdup(line);
		} else if (line_count + 2 <= MAX_LINES) {
			if (header < 0) {
				snprintf(line, sizeof line, "[%s]", section);
				lines[line_count++] = strdup(line);
				end = line_count;
				snprintf(line, sizeof line, "%s=%s", key, val);
			}
			memmove(lines + end + 1, lines + end, (line_count - end) * sizeof *lines);
			lines[end] = strdup(line);
			line_count++;
		}
	}
	FILE *f = fopen(path, "wb");
	if (!f) { free_lines(); return 0; }
	for (int i = 0; i < line_count; i++)
		if (i < remove_from || i >= remove_to) fprintf(f, "%s\r\n", lines[i]);
	fclose(f);
	free_lines();
	return 1;
}
