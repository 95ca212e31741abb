/*
 * Stand-in for two functions of Windows' kernel32.dll, which Mono on Linux lacks.
 * Bricks.Config.Ini2Xml calls them (Bricks/src/Config/kernel32.cs); Bricks/Bricks.dll.config
 * maps kernel32.dll to the libkernel32.so that Bricks/Bricks.csproj builds from this file.
 * Each reads the INI file named by its last argument and fills the buffer with NUL-separated
 * strings and one more NUL; a list cut short by the buffer's size returns size - 2, as Windows does.
 */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

/* Strips white space at both ends of line, in place. */
static char *trim(char *line)
{
	char *end;
	while (isspace((unsigned char)*line))
		line++;
	end = line + strlen(line);
	while (end > line && isspace((unsigned char)end[-1]))
		*--end = '\0';
	return line;
}

/* Appends text and its NUL; returns 0 once the buffer is full, after closing it as Windows does. */
static int append(unsigned char *buffer, int size, int *length, const char *text, size_t n)
{
	if (*length + (int)n + 2 > size)
	{
		int room = size - 2 - *length;
		if (room > 0)
			memcpy(buffer + *length, text, room);
		buffer[size - 2] = '\0';
		buffer[size - 1] = '\0';
		*length = size - 2;
		return 0;
	}
	memcpy(buffer + *length, text, n);
	*length += (int)n;
	buffer[(*length)++] = '\0';
	buffer[*length] = '\0';
	return 1;
}

/* Writes the section names (section == NULL) or the key=value lines of one section. */
static int read_profile(const char *section, unsigned char *buffer, int size, const char *fileName)
{
	FILE *file;
	char *line = NULL, *text, *close;
	size_t capacity = 0;
	int length = 0, inSection = 0, room = 1;

	if (buffer == NULL || size < 2)
		return 0;
	buffer[0] = buffer[1] = '\0';
	file = fopen(fileName, "r");
	if (file == NULL)
		return 0;
	while (room && getline(&line, &capacity, file) != -1)
	{
		text = trim(line);
		if (*text == '\0' || *text == ';')
			continue;
		if (*text == '[' && (close = strchr(text, ']')) != NULL)
		{
			*close = '\0';
			if (section == NULL)
				room = append(buffer, size, &length, text + 1, strlen(text + 1));
			else
				inSection = strcasecmp(text + 1, section) == 0;
		}
		else if (inSection && strchr(text, '=') != NULL)
			room = append(buffer, size, &length, text, strlen(text));
	}
	free(line);
	fclose(file);
	return length;
}

int GetPrivateProfileSectionNames(unsigned char *buffer, int size, const char *fileName)
{
	return read_profile(NULL, buffer, size, fileName);
}

int GetPrivateProfileSection(const char *section, unsigned char *buffer, int size, const char *fileName)
{
	return read_profile(section, buffer, size, fileName);
}
