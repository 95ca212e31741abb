/*
 * Stand-in for ExtractIconEx of Windows' shell32.dll, which Mono on Linux lacks.
 * Bricks.IconHandler calls it (Bricks/src/IconHandler.cs); Mono finds it as libShell32.so,
 * built by Bricks/Bricks.csproj from this file, beside the assemblies that load Bricks.
 * A file that libgdiplus opens as an image (an .ico among them) holds one icon; any other holds none.
 * Under Mono, Icon.FromHandle takes a handle as a libgdiplus bitmap, so each icon handed back is
 * such a bitmap, 32x32 for large and 16x16 for small.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef struct
{
	uint32_t GdiplusVersion;
	void *DebugEventCallback;
	int SuppressBackgroundThread;
	int SuppressExternalCodecs;
} GdiplusStartupInput;

int GdiplusStartup(uintptr_t *token, const GdiplusStartupInput *input, void *output);
int GdipCreateBitmapFromFile(const uint16_t *file, void **bitmap);
int GdipGetImageThumbnail(void *image, unsigned int width, unsigned int height, void **thumb, void *callback, void *data);
int GdipDisposeImage(void *image);

/* Turns a UTF-8 name into the UTF-16 one that libgdiplus takes; the caller frees it. */
static uint16_t *to_utf16(const char *text)
{
	size_t n = strlen(text), i = 0, j = 0;
	uint16_t *wide = malloc((n + 1) * sizeof(uint16_t));
	while (wide != NULL && i < n)
	{
		unsigned char c = (unsigned char)text[i];
		uint32_t code;
		int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
		code = more == 3 ? (c & 0x07) : more == 2 ? (c & 0x0F) : more == 1 ? (c & 0x1F) : c;
		for (i++; more > 0 && i < n; more--, i++)
			code = (code << 6) | ((unsigned char)text[i] & 0x3F);
		if (code >= 0x10000)
		{
			code -= 0x10000;
			wide[j++] = (uint16_t)(0xD800 + (code >> 10));
			code = 0xDC00 + (code & 0x3FF);
		}
		wide[j++] = (uint16_t)code;
	}
	if (wide != NULL)
		wide[j] = 0;
	return wide;
}

/* Opens the file as a libgdiplus image, or gives NULL. */
static void *open_image(const char *file)
{
	static int started = 0;
	void *image = NULL;
	uint16_t *name;

	if (!started)
	{
		GdiplusStartupInput input = { 1, NULL, 0, 0 };
		uintptr_t token;
		started = GdiplusStartup(&token, &input, NULL) == 0;
	}
	if (file == NULL || (name = to_utf16(file)) == NULL)
		return NULL;
	if (GdipCreateBitmapFromFile(name, &image) != 0)
		image = NULL;
	free(name);
	return image;
}

int ExtractIconEx(const char *file, int index, void **large, void **small, int count)
{
	const int icons = 1;
	int extracted = 0;
	void *image = open_image(file);

	if (image == NULL)
		return 0;
	if (index == -1 && large == NULL && small == NULL)
		extracted = icons;
	else
	{
		for (; extracted < count && index + extracted < icons; extracted++)
		{
			if (large != NULL && GdipGetImageThumbnail(image, 32, 32, &large[extracted], NULL, NULL) != 0)
				large[extracted] = NULL;
			if (small != NULL && GdipGetImageThumbnail(image, 16, 16, &small[extracted], NULL, NULL) != 0)
				small[extracted] = NULL;
		}
	}
	GdipDisposeImage(image);
	return extracted;
}
