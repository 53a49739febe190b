/* Stand-in for the host's native ConnectionStringHelper.dll: GetConnectionString gives the
 * connection string that the setting of that name holds. The setting is the environment variable
 * named after it in upper case with underscores, ending in _DB: "FaceRecognition" is read from
 * FACE_RECOGNITION_DB. Like the host's helper it returns the length the buffer needs (the text
 * and its terminating zero) and fills the buffer when it is large enough. */
#include <ctype.h>
#include <stdlib.h>
#include <string.h>

int GetConnectionString(const char *name, char *buffer, int size)
{
    char variable[256];
    size_t length = 0;
    for (size_t i = 0; name[i] != 0 && length < sizeof(variable) - 8; i++) {
        if (i > 0 && isupper((unsigned char)name[i]))
            variable[length++] = '_';
        variable[length++] = (char)toupper((unsigned char)name[i]);
    }
    strcpy(variable + length, "_DB");
    const char *value = getenv(variable);
    if (value == NULL)
        value = "";
    int needed = (int)strlen(value) + 1;
    if (buffer != NULL && size >= needed)
        memcpy(buffer, value, needed);
    return needed;
}
