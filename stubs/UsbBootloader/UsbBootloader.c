/*
 * Stand-in for the reader's USB bootloader library (no reader can be had here).
 * Built as libUsbBootloader.so, the name ProtocoHelper's DllImport asks for. It keeps
 * the reader's flash memory in RAM and answers each call from what it was sent;
 * every call answers 0 on success.
 */
#include <stdint.h>
#include <string.h>

#define FLASH_SIZE 0x200000
#define APP_START 0x3800

static uint8_t flash[FLASH_SIZE];
static int session_open;
static int check_passed;

int HostUsbExitCommunication(void)
{
    session_open = 0;
    check_passed = 0;
    return 0;
}

int HandShakeConnect(uint8_t address, uint8_t mode, uint8_t *prot)
{
    *prot = mode;
    return 0;
}

int HostUsbInitCommunication(void)
{
    session_open = 1;
    return 0;
}

int HostGetBootloaderVersion(uint8_t address, uint8_t *version, uint8_t *length, int max_length)
{
    static const char text[] = "UsbBootloader stand-in 1.0";
    int n = (int)strlen(text);
    if (!session_open || max_length < 0)
        return 1;
    if (n > max_length)
        n = max_length;
    memcpy(version, text, n);
    *length = (uint8_t)n;
    return 0;
}

int HostEarseFlashApp(uint8_t address)
{
    if (!session_open)
        return 1;
    memset(flash + APP_START, 0xFF, FLASH_SIZE - APP_START);
    check_passed = 0;
    return 0;
}

int LoadingAppDataStream(uint8_t address, int flash_address, int length, const uint8_t *data, int data_length)
{
    if (!session_open || length < 0 || length > data_length
        || flash_address < APP_START || flash_address > FLASH_SIZE - length)
        return 1;
    memcpy(flash + flash_address, data, length);
    check_passed = 0;
    return 0;
}

int HostCheckBootloader(uint8_t address, uint32_t flash_address, uint32_t length, uint32_t check_sum)
{
    uint32_t sum = 0, i;
    if (!session_open || flash_address < APP_START || flash_address > FLASH_SIZE
        || length > FLASH_SIZE - flash_address)
        return 1;
    for (i = 0; i < length; i++)
        sum += flash[flash_address + i] ^ 0x86;
    check_passed = sum == check_sum;
    return check_passed ? 0 : 1;
}

int HostBootJumpApp(uint8_t address)
{
    return session_open && check_passed ? 0 : 1;
}
