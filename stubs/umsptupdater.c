/*
 * Stand-in for the USB flash device that UMSPTUpdater.dll drives. Built with gcc into
 * libUMSPTUpdater.so beside QuaroRio.exe, where Mono finds it for DllImport("UMSPTUpdater.dll").
 *
 * The flash of each lun is a file: lun N is "$UMSPT_FLASH.N", and the file's size is the size of
 * that flash. Writes go into the file and fail (returning non-zero, writing nothing) past its end;
 * reads give back what the file holds, and zeros past its end. While the device is not connected,
 * writes fail and reads give zeros. Only the exports that the program calls are here.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define READ_BUFFER_SIZE 0x400000

static int connected;
static unsigned char read_buffer[READ_BUFFER_SIZE];

static FILE *open_lun(int lun, const char *mode)
{
    const char *base = getenv("UMSPT_FLASH");
    char path[4096];
    if (!connected || base == NULL)
        return NULL;
    snprintf(path, sizeof path, "%s.%d", base, lun);
    return fopen(path, mode);
}

static int write_flash(const unsigned char *data, int lun, unsigned int add, int size)
{
    FILE *f = open_lun(lun, "r+b");
    int result = -1;
    if (f == NULL)
        return -1;
    fseek(f, 0, SEEK_END);
    if (size >= 0 && (long)add + size <= ftell(f) && fseek(f, add, SEEK_SET) == 0
        && fwrite(data, 1, size, f) == (size_t)size)
        result = 0;
    fclose(f);
    return result;
}

static unsigned char *read_flash(int lun, int add, int size)
{
    FILE *f = open_lun(lun, "rb");
    memset(read_buffer, 0, sizeof read_buffer);
    if (size > READ_BUFFER_SIZE)
        size = READ_BUFFER_SIZE;
    if (f != NULL)
    {
        if (size > 0 && fseek(f, add, SEEK_SET) == 0)
            fread(read_buffer, 1, size, f);
        fclose(f);
    }
    return read_buffer;
}

int Connect_USB(void)
{
    connected = 1;
    return 0;
}

int Disconnect_USB(void)
{
    connected = 0;
    return 0;
}

unsigned char *Read_Data_array(unsigned char data, int lun, int add, int size)
{
    return read_flash(lun, add, size);
}

int Write_Data_array(const unsigned char *data, int lun, unsigned int add, int size)
{
    return write_flash(data, lun, add, size);
}

/* size is the page size; count is how many bytes, a whole number of pages. */
unsigned char *Read_Data_array_M(unsigned char data, int lun, int add, int size, int count)
{
    return read_flash(lun, add, count);
}

int Write_Data_array_M(const unsigned char *data, int lun, unsigned int add, int size, int count)
{
    return write_flash(data, lun, add, count);
}
