/*
 * Stand-in for cstring.dll, the outside native library that DllString (src/DllString.cs) calls.
 * Built by src/De.Selmerex.Source.csproj into libcstring.dll.so, the name .NET looks up on Linux
 * for "cstring.dll". Numbers are read and written with '.' as the decimal point, whatever the
 * current locale.
 */
#define _GNU_SOURCE
#include <locale.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* Index in the text just after the number that the last StrToD, StrToF or StrToL read. */
static short last_index;

static locale_t use_c_locale(void)
{
	static locale_t c_locale;
	if (c_locale == (locale_t)0)
		c_locale = newlocale(LC_ALL_MASK, "C", (locale_t)0);
	return uselocale(c_locale);
}

double StrToD(const char *s)
{
	char *end;
	locale_t old = use_c_locale();
	double value = strtod(s, &end);
	uselocale(old);
	last_index = (short)(end - s);
	return value;
}

float StrToF(const char *s)
{
	return (float)StrToD(s);
}

int StrToL(const char *s)
{
	char *end;
	long value = strtol(s, &end, 10);
	last_index = (short)(end - s);
	return (int)value;
}

short StrLastI(void)
{
	return last_index;
}

short StrStr(const char *s, const char *sub)
{
	const char *found = strstr(s, sub);
	return found == NULL ? -1 : (short)(found - s);
}

short StrChr(const char *s, char c)
{
	const char *found = strchr(s, c);
	return found == NULL ? -1 : (short)(found - s);
}

/* *out is a string that .NET allocated and frees again on return: replace it with malloc's. */
void DToStr(double value, char **out)
{
	char text[32];
	locale_t old = use_c_locale();
	snprintf(text, sizeof text, "%.15g", value);
	uselocale(old);
	free(*out);
	*out = malloc(strlen(text) + 1);
	if (*out != NULL)
		strcpy(*out, text);
}
