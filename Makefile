# `make test` builds the program, its stand-ins (stubs/) and its tests, and runs the tests under Xvfb;
# `make run` starts the program (DISPLAY set) with the stand-ins in the place of Windows' parts.
STUBS = $(CURDIR)/stubs/bin
START = MONO_PATH=$(STUBS) LD_LIBRARY_PATH=$(STUBS) RFID_USB_DEVICES=$${RFID_USB_DEVICES:-stubs/devices.txt}

stubs:
	mkdir -p stubs/bin
	gcc -shared -fPIC -Wall -o stubs/bin/libhid.so stubs/hid.c
	ln -sf libhid.so stubs/bin/libsetupapi.so
	dotnet build stubs/System.Management -o stubs/bin

test: stubs
	$(START) xvfb-run -a dotnet test tests/RFID_SetupTools.Tests

run: stubs
	dotnet build src/RFID_SetupTools
	$(START) mono src/RFID_SetupTools/bin/Debug/net48/RFID_SetupTools.exe

.PHONY: stubs test run
